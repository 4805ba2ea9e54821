/*
 * Lets the user view, edit, load and save the log text kept in the options object's m_sLogContent.
 * The constructor copies that text into the box and puts the caret at its end. The File menu
 * clears the box, replaces it with a file's contents, or writes it to a file, using the options
 * charset when one is set. The Clear button shares the New handler. Edits reach m_sLogContent only
 * through the OK button's handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace KeyEvent
{
	/// <summary>
	/// Summary description for FrmLog.
	/// </summary>
	public class FrmLog : System.Windows.Forms.Form
	{
		private ClassInit m_tLanguage;
		private ClassOptions m_tOptions;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.RichTextBox MemLog;
		private System.Windows.Forms.MenuStrip MenuLog;
		private System.Windows.Forms.ToolStripMenuItem MenFile;
		private System.Windows.Forms.ToolStripMenuItem MenNew;
		private System.Windows.Forms.ToolStripMenuItem MenSaveAs;
		private System.Windows.Forms.OpenFileDialog OpdFile;
		private System.Windows.Forms.SaveFileDialog SvdFile;
		private System.Windows.Forms.ToolStripMenuItem MenOpen;
		private Button BtnClear;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmLog(System.Drawing.Font tFont, ClassInit tLanguage, ref ClassOptions tOptions)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_tLanguage = tLanguage;
			m_tOptions = tOptions;

			this.Font = tFont;
			MenuLog.Font = tFont;

			// Same height recalculation as the designer value of 326, done after the font is
			// applied.
			MemLog.Height = m_tOptions.CalcDPIValue(326);

			MemLog.Text = m_tOptions.m_sLogContent;
			if (MemLog.Text != "")
			{
				// A SelectionStart equal to the text length places the caret after the last
				// character.
				MemLog.SelectionStart = MemLog.Text.Length;
				MemLog.SelectionLength = MemLog.Text.Length;
			}
			
			SetLanguage();

		}

		/// <summary>
		/// Also wired to BtnClear.Click; it clears only the box, and m_sLogContent keeps its old
		/// text unless OK is clicked afterwards.
		/// </summary>
		private void MenNew_Click(object sender, System.EventArgs e)
		{
			MemLog.Text = "";
		}

		private void MenOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (OpdFile.ShowDialog() == DialogResult.OK)
				{
					// An empty charset uses ReadAllText's default encoding; otherwise the charset
					// is taken as an encoding name, and an unknown name throws into the catch
					// below.
					if (m_tOptions.m_sCharset == "")
					{
						MemLog.Text = System.IO.File.ReadAllText(OpdFile.FileName);
					}
					else
					{
						MemLog.Text = System.IO.File.ReadAllText(OpdFile.FileName, System.Text.Encoding.GetEncoding(m_tOptions.m_sCharset));
					}
				}
			}
			catch(System.Exception ex)
			{
				// Any failure, such as an unreadable file or a bad charset name, is shown with the
				// form caption, and the box keeps its previous text.
				MessageBox.Show(this, ex.Message, this.Text);
			}
		}

		private void MenSaveAs_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SvdFile.ShowDialog() == DialogResult.OK)
				{
					if (m_tOptions.m_sCharset == "")
					{
						// Splitting on '\n' leaves any '\r' on the pieces, and WriteAllLines adds
						// a line break after every piece, including the last one.
						System.IO.File.WriteAllLines(SvdFile.FileName, MemLog.Text.Split('\n'));
					}
					else
					{
						System.IO.File.WriteAllLines(SvdFile.FileName, MemLog.Text.Split('\n'), System.Text.Encoding.GetEncoding(m_tOptions.m_sCharset));
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text);
			}
		}

		/// <summary>
		/// The only place the edited text is written back; closing the form any other way leaves
		/// m_sLogContent as it was.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			m_tOptions.m_sLogContent = MemLog.Text;
		}

		private void SetLanguage()
		{
			this.Text = m_tLanguage.EntryGetString("FrmLog.Caption", "Log");

			MenFile.Text = m_tLanguage.EntryGetString("FrmLog.MenFile", "File");
			MenNew.Text = m_tLanguage.EntryGetString("FrmLog.MenNew", "New");
			MenOpen.Text = m_tLanguage.EntryGetString("FrmLog.MenOpen", "Open");
			MenSaveAs.Text = m_tLanguage.EntryGetString("FrmLog.MenSaveAs", "Save as ...");

			BtnClear.Text = m_tLanguage.EntryGetString("FrmLog.BtnClear", "Clear");
			BtnOK.Text = m_tLanguage.EntryGetString("FrmLog.BtnOK", "OK");

			// The file dialog filters are localized too, replacing the designer filters.
			OpdFile.Filter = m_tLanguage.EntryGetString("FrmLog.OpdFile", "Text files (*.txt)|*.txt|All files (*.*)|*.*");
			SvdFile.Filter = m_tLanguage.EntryGetString("FrmLog.SvdFile", "Text files (*.txt)|*.txt|All files (*.*)|*.*");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.BtnOK = new System.Windows.Forms.Button();
			this.MemLog = new System.Windows.Forms.RichTextBox();
			this.MenuLog = new System.Windows.Forms.MenuStrip();
			this.MenFile = new System.Windows.Forms.ToolStripMenuItem();
			this.MenNew = new System.Windows.Forms.ToolStripMenuItem();
			this.MenOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.MenSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.OpdFile = new System.Windows.Forms.OpenFileDialog();
			this.SvdFile = new System.Windows.Forms.SaveFileDialog();
			this.BtnClear = new System.Windows.Forms.Button();
			this.MenuLog.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.Location = new System.Drawing.Point(314, 359);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(110, 25);
			this.BtnOK.TabIndex = 2;
			this.BtnOK.Text = "OK";
			this.BtnOK.UseVisualStyleBackColor = true;
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// MemLog
			// 
			this.MemLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.MemLog.Location = new System.Drawing.Point(-1, 27);
			this.MemLog.Name = "MemLog";
			this.MemLog.Size = new System.Drawing.Size(623, 326);
			this.MemLog.TabIndex = 0;
			this.MemLog.Text = "";
			// 
			// MenuLog
			// 
			this.MenuLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenFile});
			this.MenuLog.Location = new System.Drawing.Point(0, 0);
			this.MenuLog.Name = "MenuLog";
			this.MenuLog.Size = new System.Drawing.Size(622, 25);
			this.MenuLog.TabIndex = 2;
			this.MenuLog.Text = "menuStrip1";
			// 
			// MenFile
			// 
			this.MenFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenNew,
            this.MenOpen,
            this.MenSaveAs});
			this.MenFile.Name = "MenFile";
			this.MenFile.Size = new System.Drawing.Size(39, 21);
			this.MenFile.Text = "File";
			// 
			// MenNew
			// 
			this.MenNew.Name = "MenNew";
			this.MenNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.MenNew.Size = new System.Drawing.Size(164, 22);
			this.MenNew.Text = "New";
			this.MenNew.Click += new System.EventHandler(this.MenNew_Click);
			// 
			// MenOpen
			// 
			this.MenOpen.Name = "MenOpen";
			this.MenOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.MenOpen.Size = new System.Drawing.Size(164, 22);
			this.MenOpen.Text = "Open";
			this.MenOpen.Click += new System.EventHandler(this.MenOpen_Click);
			// 
			// MenSaveAs
			// 
			this.MenSaveAs.Name = "MenSaveAs";
			this.MenSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.MenSaveAs.Size = new System.Drawing.Size(164, 22);
			this.MenSaveAs.Text = "Save as";
			this.MenSaveAs.Click += new System.EventHandler(this.MenSaveAs_Click);
			// 
			// OpdFile
			// 
			this.OpdFile.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			// 
			// SvdFile
			// 
			this.SvdFile.DefaultExt = "txt";
			this.SvdFile.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			// 
			// BtnClear
			// 
			this.BtnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.BtnClear.Location = new System.Drawing.Point(198, 359);
			this.BtnClear.Name = "BtnClear";
			this.BtnClear.Size = new System.Drawing.Size(110, 25);
			this.BtnClear.TabIndex = 1;
			this.BtnClear.Text = "Clear";
			this.BtnClear.UseVisualStyleBackColor = true;
			this.BtnClear.Click += new System.EventHandler(this.MenNew_Click);
			// 
			// FrmLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(622, 389);
			this.Controls.Add(this.BtnClear);
			this.Controls.Add(this.MemLog);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.MenuLog);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.MainMenuStrip = this.MenuLog;
			this.MinimizeBox = false;
			this.Name = "FrmLog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Log";
			this.MenuLog.ResumeLayout(false);
			this.MenuLog.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
