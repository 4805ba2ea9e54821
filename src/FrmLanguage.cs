/*
 * Fills a list with the languages named in the languages file and, on OK, turns the chosen entry
 * into a language file path and a language name stored in the shared ClassOptions. The constructor
 * walks the LANGUAGE_NAME and LANGUAGE_FILENAME entries side by side through ClassInit, pairing
 * the nth name with the nth file name, then preselects the language now in use. BtnOK_Click reads
 * the list index back into m_saLanguageFiles, so the list and m_saLanguageFiles must stay in step.
 * The dialog's own captions come from the language file in use, not the one being chosen.
 */
using System.Collections.Generic;

namespace KeyEvent
{
	/// <summary>
	/// Lists the languages of the languages file. OK sets m_sCurrentLanguageFile and the options'
	/// language name to the chosen one; Cancel changes nothing.
	/// </summary>
	public class FrmLanguage : System.Windows.Forms.Form
	{
		public string m_sCurrentLanguageFile;
		private ClassOptions m_tOptions;
		// File names, in the order of the names in LstLanguage.
		private List<string> m_saLanguageFiles = new List<string>();
		private System.Windows.Forms.ListBox LstLanguage;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;

		public FrmLanguage(System.Drawing.Font tFont, ref ClassOptions tOptions)
		{
			InitializeComponent();

			m_tOptions = tOptions;
			m_sCurrentLanguageFile = m_tOptions.m_sLanguageFile;

			this.Font = tFont;

			// Names and file names are read as parallel lists, as SetLanguageMenu reads them.
			ClassInit tLanguageFile = new ClassInit(false, m_tOptions.m_sCharsetInternal);
			if (tLanguageFile.LoadFromFile(m_tOptions.m_sLanguagesFile, true))
			{
				string sLanguageName = tLanguageFile.EntryGetString(ClassOptions.LANGUAGE_NAME, "");
				string sLanguageFile = tLanguageFile.EntryGetString(ClassOptions.LANGUAGE_FILENAME, "");
				// The walk stops at the first empty name or file name, since EntryGetNextString
				// gives "" once a key has no rows left; a name without a matching file name ends
				// the list there.
				while (sLanguageName != "" && sLanguageFile != "")
				{
					LstLanguage.Items.Add(sLanguageName);
					m_saLanguageFiles.Add(sLanguageFile);
					sLanguageName = tLanguageFile.EntryGetNextString(ClassOptions.LANGUAGE_NAME);
					sLanguageFile = tLanguageFile.EntryGetNextString(ClassOptions.LANGUAGE_FILENAME);
				}
			}
			// IndexOf gives -1 when the stored name is not listed, which leaves nothing selected,
			// so OK then keeps the current language.
			LstLanguage.SelectedIndex = LstLanguage.Items.IndexOf(m_tOptions.m_sLanguageName);

			SetLanguage();
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			if (LstLanguage.SelectedIndex >= 0)
			{
				// The stored file name is joined directly to m_sHomeBase, which ends with the
				// separator, e.g. a home folder ending in "\" plus "German.ini".
				m_sCurrentLanguageFile = m_tOptions.m_sHomeBase + m_saLanguageFiles[LstLanguage.SelectedIndex];
				m_tOptions.m_sLanguageName = (string)LstLanguage.SelectedItem;
			}
		}

		private void SetLanguage()
		{
			// The captions come from the language in use.
			ClassInit tLanguage = new ClassInit(false, m_tOptions.m_sCharsetInternal);
			// A failed load leaves the table empty, so each caption below falls back to its
			// default text.
			tLanguage.LoadFromFile(m_tOptions.m_sLanguageFile, true);

			this.Text = tLanguage.EntryGetString("FrmLanguage.Caption", "Language");
			BtnOK.Text = tLanguage.EntryGetString("FrmLanguage.BtnOK", "OK");
			BtnCancel.Text = tLanguage.EntryGetString("FrmLanguage.BtnCancel", "Cancel");
		}

		private void InitializeComponent()
		{
			this.LstLanguage = new System.Windows.Forms.ListBox();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LstLanguage
			// 
			this.LstLanguage.Location = new System.Drawing.Point(12, 12);
			this.LstLanguage.Name = "LstLanguage";
			this.LstLanguage.Size = new System.Drawing.Size(276, 154);
			this.LstLanguage.TabIndex = 0;
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.Location = new System.Drawing.Point(34, 180);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(110, 25);
			this.BtnOK.TabIndex = 1;
			this.BtnOK.Text = "OK";
			this.BtnOK.UseVisualStyleBackColor = true;
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(156, 180);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(110, 25);
			this.BtnCancel.TabIndex = 2;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmLanguage
			// 
			this.AcceptButton = this.BtnOK;
			this.CancelButton = this.BtnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(300, 215);
			this.Controls.Add(this.LstLanguage);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLanguage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Language";
			this.ResumeLayout(false);

		}
	}
}
