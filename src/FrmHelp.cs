/*
 * Shows a fixed help text in a rich text box with one OK button that closes the dialog with
 * DialogResult.OK. The constructor builds the designer controls, then applies the caller's font.
 * It then sets the text box height through the options object and replaces the caption, help text
 * and button text with strings from the language object.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KeyEvent
{
	/// <summary>
	/// Summary description for FrmHelp.
	/// </summary>
	public class FrmHelp : System.Windows.Forms.Form
	{
		private ClassInit m_tLanguage;
		private ClassOptions m_tOptions;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.RichTextBox MemHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmHelp(System.Drawing.Font tFont, ClassInit tLanguage, ClassOptions tOptions)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_tLanguage = tLanguage;
			m_tOptions = tOptions;

			this.Font = tFont;

			// Recomputes the designer height of 331 through CalcDPIValue after the font is set, so
			// the box height comes from the options object rather than from form scaling alone.
			MemHelp.Height = m_tOptions.CalcDPIValue(331);
			
			// Must run after InitializeComponent, because it overwrites the designer texts.
			SetLanguage();
		}

		private void SetLanguage()
		{
			// Each lookup passes a key of the form "form.control" and an English text as the
			// second argument; for the caption and button, that text matches the designer text.
			this.Text = m_tLanguage.EntryGetString("FrmHelp.Caption", "Help");

			MemHelp.Text = m_tLanguage.EntryGetString("FrmHelp.MemHelp", "Alternate KeyEvent is a simple program\r\nfor displaying key codes and key constants.\r\n\r\nThey are displayed as\r\n- normal value\r\n- hexadecimal equivalent\r\n- as character\r\n- matching virtual key constant(if possible)\r\n- as well as TShortcut.\r\n\r\nSimply press the desired key on your keyboard.In addition you\r\nalso may press the control keys Ctrl, Shift and Alt.To do this,\r\nthe field 'update Ctrl keys' must be checked. If not, you may\r\nalso check the fields Ctrl, Shift and Alt manually and they\r\nwill be included into the TShortCut value calculation.");
			BtnOK.Text = m_tLanguage.EntryGetString("FrmHelp.BtnOK", "OK");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHelp));
			this.BtnOK = new System.Windows.Forms.Button();
			this.MemHelp = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.Location = new System.Drawing.Point(256, 337);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(110, 25);
			this.BtnOK.TabIndex = 0;
			this.BtnOK.Text = "OK";
			this.BtnOK.UseVisualStyleBackColor = true;
			// 
			// MemHelp
			// 
			this.MemHelp.Location = new System.Drawing.Point(-1, 0);
			this.MemHelp.Name = "MemHelp";
			this.MemHelp.Size = new System.Drawing.Size(623, 331);
			this.MemHelp.TabIndex = 1;
			this.MemHelp.Text = "";
			// 
			// FrmHelp
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(622, 367);
			this.Controls.Add(this.MemHelp);
			this.Controls.Add(this.BtnOK);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmHelp";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Help";
			this.ResumeLayout(false);

		}
	}
}
