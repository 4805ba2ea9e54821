/*
 * Exercises the main key-event window end to end through the Ui helper. Each test points the
 * per-user settings at a fresh folder, opens the form, feeds it key messages or menu clicks, and
 * checks control texts and the m_tOptions fields the form keeps. Modal dialogs are handled by
 * actions that Ui.Dialog runs while the dialog is shown, so assertions inside them finish before
 * the calling line continues. Language, log and option changes reach m_tOptions only when a dialog
 * is left with OK. A second Start in the same folder reads what the previous close saved.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace KeyEvent.Tests
{
	public class JobTests
	{
		[Fact]
		public void StartShowsMenusLabelsIconInDefaultLanguage()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Assert.Equal("File", Ui.Get<ToolStripMenuItem>(tForm, "MenFile").Text);
				Assert.Equal("Value (VK)", Ui.Get<Label>(tForm, "LblVKValue").Text);
				Assert.NotNull(tForm.Icon);
				Assert.Equal("English", tForm.m_tOptions.m_sLanguageName);
				// With an empty settings folder, the English language file beside the executable
				// is the one chosen.
				Assert.Equal(Ui.HomeBase + "KeyEvent_en.lng", tForm.m_tOptions.m_sLanguageFile);
			}
		}

		[Fact]
		public void KeyShowsSixFormsAndModifiers()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				// Press sends WM_KEYDOWN then WM_KEYUP. F1 is key code 112 = 0x70, and 112 read as
				// a character is "p", which is why the char field shows it.
				Ui.Press(tForm, Keys.F1);
				Assert.Equal("112", Ui.Get<TextBox>(tForm, "EdtValue").Text);
				Assert.Equal("0070", Ui.Get<TextBox>(tForm, "EdtHexValue").Text);
				Assert.Equal("p", Ui.Get<TextBox>(tForm, "EdtCharValue").Text);
				Assert.Equal("VK_F1", Ui.Get<TextBox>(tForm, "EdtVKValue").Text);
				// With no modifier, the shortcut field shows the bare code in hex and then in
				// decimal.
				Assert.Equal("0070 (112)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);
				Assert.Equal("Keys.F1", Ui.Get<TextBox>(tForm, "EdtKeysValue").Text);

				// Checking Ctrl by hand adds the 0x4000 bit, giving 0x4070 = 16496.
				Ui.Get<CheckBox>(tForm, "ChkCtrl").Checked = true;
				Ui.Press(tForm, Keys.F1);
				Assert.Equal("4070 (16496)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);

				// With updating on, a Shift key-down replaces the hand-set Ctrl with the real
				// modifier state. That gives 0x2000 | 0x70 = 0x2070 = 8304 and clears ChkCtrl.
				Ui.Get<CheckBox>(tForm, "ChkUpdateCtrlKeys").Checked = true;
				Ui.Key(tForm, 0x0100, Keys.ShiftKey);
				Ui.Press(tForm, Keys.F1);
				Assert.Equal("2070 (8304)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);
				Assert.False(Ui.Get<CheckBox>(tForm, "ChkCtrl").Checked);
				// After Shift goes up, the next key shows no Shift. A has no VK_ name, so the VK
				// field is empty.
				Ui.Key(tForm, 0x0101, Keys.ShiftKey);
				Ui.Press(tForm, Keys.A);
				Assert.False(Ui.Get<CheckBox>(tForm, "ChkShift").Checked);
				Assert.Equal("", Ui.Get<TextBox>(tForm, "EdtVKValue").Text);

				// Alt comes as system key messages.
				Ui.Key(tForm, 0x0104, Keys.Menu);
				// Alt held adds 0x8000 to A's 0x41, giving 0x8041 = 32833.
				Ui.Key(tForm, 0x0104, Keys.A);
				Assert.True(Ui.Get<CheckBox>(tForm, "ChkAlt").Checked);
				Assert.Equal("8041 (32833)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);
			}
		}

		[Fact]
		public void LogCollectsKeysAndLogDialogEditsSavesOpens()
		{
			Ui.NewUserFolder();
			// A unique temp path, so runs cannot clash; it is deleted at the end.
			string sFile = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".txt");
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Ui.Press(tForm, Keys.F1);
				Ui.Press(tForm, Keys.A);
				// Each key adds one line of its six shown values joined by the default separator
				// ";", and lines are joined by Environment.NewLine. A has an empty VK field, hence
				// ";;".
				string sLog = "112;0070;p;VK_F1;0070 (112);Keys.F1" + System.Environment.NewLine + "65;0041;A;;0041 (65);Keys.A";
				Assert.Equal(sLog, tForm.m_tOptions.m_sLogContent);

				// Save as writes the shown text, New empties it, Open reads the file back, OK keeps it.
				Ui.Dialog(() => Ui.Click(tForm, "MenLog"), tLog =>
				{
					RichTextBox tMemo = Ui.Get<RichTextBox>(tLog, "MemLog");
					// The rich text box keeps line breaks as "\n", so they are widened before
					// comparing with the log.
					Assert.Equal(sLog, tMemo.Text.Replace("\n", System.Environment.NewLine));
					Ui.Dialog(() => Ui.Click(tLog, "MenSaveAs"), tFile => Ui.ChooseFile(tFile, sFile));
					Ui.Click(tLog, "MenNew");
					Assert.Equal("", tMemo.Text);
					Ui.Dialog(() => Ui.Click(tLog, "MenOpen"), tFile => Ui.ChooseFile(tFile, sFile));
					Assert.Contains("65;0041;A;;0041 (65);Keys.A", tMemo.Text);
					tMemo.Text = "edited";
					Ui.Click(tLog, "BtnOK");
				});
				// The file holds what was shown at Save as time. m_sLogContent takes the edited
				// memo text because the dialog closed with OK.
				Assert.Contains("112;0070;p;VK_F1;0070 (112);Keys.F1", File.ReadAllText(sFile));
				Assert.Equal("edited", tForm.m_tOptions.m_sLogContent);

				Ui.Dialog(() => Ui.Click(tForm, "MenLog"), tLog =>
				{
					Ui.Click(tLog, "BtnClear");
					Ui.Click(tLog, "BtnOK");
				});
				// Clear followed by OK empties the stored log.
				Assert.Equal("", tForm.m_tOptions.m_sLogContent);

				// A charset that can't be had: saving tells the user.
				tForm.m_tOptions.m_sCharset = "no-such-charset";
				File.Delete(sFile);
				Ui.Dialog(() => Ui.Click(tForm, "MenLog"), tLog =>
				{
					// A count of two means a second dialog, the message box, appeared after the
					// file dialog; the second action just closes it.
					Assert.Equal(2, Ui.Dialog(() => Ui.Click(tLog, "MenSaveAs"), tFile => Ui.ChooseFile(tFile, sFile), tMessage => tMessage.Close()));
					Ui.Click(tLog, "BtnOK");
				});
			}
			// Removes the temp file written by the first Save as.
			File.Delete(sFile);
		}

		[Fact]
		public void OptionsOkAppliesAndCancelKeeps()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				// Kept to show that Cancel leaves the font size alone.
				float fSize = tForm.Font.Size;
				// The same edits are made in both runs, so Cancel and OK differ only in the
				// closing button.
				System.Action<Form> tEdit = tDialog =>
				{
					Ui.Get<TextBox>(tDialog, "EdtLogSeparator").Text = "|";
					Ui.Get<ComboBox>(tDialog, "CmbCharset").Text = "utf-16";
					Ui.Get<RadioButton>(tDialog, "RadUserFont").Checked = true;
					Ui.Get<ComboBox>(tDialog, "CmbFontName").Text = "DejaVu Sans";
					Ui.Get<NumericUpDown>(tDialog, "NumFontSize").Value = 12;
				};
				Ui.Dialog(() => Ui.Click(tForm, "MenOptions"), tDialog => { tEdit(tDialog); Ui.Click(tDialog, "BtnCancel"); });
				Assert.Equal(";", tForm.m_tOptions.m_sLogSeparator);
				Assert.True(tForm.m_tOptions.m_bUseBuildInFont);
				Assert.Equal(fSize, tForm.Font.Size);

				Ui.Dialog(() => Ui.Click(tForm, "MenOptions"), tDialog => { tEdit(tDialog); Ui.Click(tDialog, "BtnOK"); });
				Assert.Equal("utf-16", tForm.m_tOptions.m_sCharset);
				Assert.Equal("DejaVu Sans", tForm.m_tOptions.m_sFontName);
				Assert.Equal(12F, tForm.Font.Size);
				Ui.Press(tForm, Keys.F1);
				// The log now joins values with the new "|" separator.
				Assert.Equal("112|0070|p|VK_F1|0070 (112)|Keys.F1", tForm.m_tOptions.m_sLogContent);

				Ui.Dialog(() => Ui.Click(tForm, "MenOptions"), tDialog =>
				{
					Ui.Get<CheckBox>(tDialog, "ChkEnableLog").Checked = false;
					Ui.Get<RadioButton>(tDialog, "RadSystemFont").Checked = true;
					Ui.Click(tDialog, "BtnOK");
				});
				// Choosing the system font sets the form's font to SystemFonts.IconTitleFont.
				Assert.Equal(System.Drawing.SystemFonts.IconTitleFont, tForm.Font);
				Ui.Press(tForm, Keys.A);
				// With logging off, the A press adds nothing, so the log still holds only the F1
				// line.
				Assert.Equal("112|0070|p|VK_F1|0070 (112)|Keys.F1", tForm.m_tOptions.m_sLogContent);
			}
		}

		/// <summary>
		/// Opens a dialog from a menu item and reads either the dialog caption (when sField is
		/// null) or the named control's text. It leaves the dialog with sButton and returns the
		/// text. sText is set inside the dialog action, which has run by the time Ui.Dialog
		/// returns.
		/// </summary>
		static string DialogText(FrmKeyEvent tForm, string sMenu, string sButton, string sField)
		{
			string sText = null;
			Ui.Dialog(() => Ui.Click(tForm, sMenu), tDialog =>
			{
				sText = sField == null ? tDialog.Text : Ui.Get<Control>(tDialog, sField).Text;
				Ui.Click(tDialog, sButton);
			});
			return sText;
		}

		[Fact]
		public void LanguageSwitchesEveryTextAndSurvivesRestart()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				// Switching to German with OK relabels the main form and every dialog opened
				// afterwards; the lines below check one dialog at a time.
				Ui.ChooseLanguage(tForm, "Deutsch", "BtnOK");
				Assert.Equal("Datei", Ui.Get<ToolStripMenuItem>(tForm, "MenFile").Text);
				Assert.Equal("Steuertasten aktualisieren", Ui.Get<CheckBox>(tForm, "ChkUpdateCtrlKeys").Text);
				Assert.Equal("Protokoll", DialogText(tForm, "MenLog", "BtnOK", null));
				Assert.Equal("Leeren", DialogText(tForm, "MenLog", "BtnOK", "BtnClear"));
				Assert.Equal("Systemschrift", DialogText(tForm, "MenOptions", "BtnCancel", "RadSystemFont"));
				Assert.Contains("Tastencodes", DialogText(tForm, "MenUsage", "BtnOK", "MemHelp"));
				Assert.Equal("Abbrechen", DialogText(tForm, "MenLanguage", "BtnCancel", "BtnCancel"));
				Ui.Dialog(() => Ui.Click(tForm, "MenInfo"), tDialog =>
				{
					Assert.Equal("Kopieren", Ui.Get<ToolStripMenuItem>(tDialog, "PopCopy").Text);
					Ui.Click(tDialog, "BtnOK");
				});

				// Cancel in the language dialog keeps German.
				Ui.ChooseLanguage(tForm, "English", "BtnCancel");
				Assert.Equal("Datei", Ui.Get<ToolStripMenuItem>(tForm, "MenFile").Text);
				// Closing saves the language, so the second start opens in German.
				tForm.Close();
			}
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Assert.Equal("Datei", Ui.Get<ToolStripMenuItem>(tForm, "MenFile").Text);
				Ui.ChooseLanguage(tForm, "English", "BtnOK");
				Assert.Equal("File", Ui.Get<ToolStripMenuItem>(tForm, "MenFile").Text);
				Assert.Equal("Help", DialogText(tForm, "MenUsage", "BtnOK", null));
			}
		}

		[Fact]
		public void HelpAndInfoShowTextsImagesAndCopyLink()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				// With the default language, the help text is the English one.
				Assert.StartsWith("Alternate KeyEvent is a simple program", DialogText(tForm, "MenUsage", "BtnOK", "MemHelp"));
				Ui.Dialog(() => Ui.Click(tForm, "MenInfo"), tDialog =>
				{
					Assert.Equal(ClassOptions.KEYEVENT_VERSION, Ui.Get<Label>(tDialog, "LblVersion").Text);
					Assert.NotNull(Ui.Get<PictureBox>(tDialog, "ImgIcon").Image);
					Assert.NotNull(Ui.Get<PictureBox>(tDialog, "ImgDorneNia").Image);
					// A right-click reaches the link as WM_CONTEXTMENU, which opens its context menu.
					LinkLabel tLink = Ui.Get<LinkLabel>(tDialog, "LblMail");
					// An lParam of -1 marks a context menu asked for from the keyboard rather than
					// at a mouse point. WndProc is protected, so it is called by reflection.
					Message tMsg = Message.Create(tLink.Handle, 0x007B, tLink.Handle, (System.IntPtr)(-1));
					typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tLink, new object[] { tMsg });
					Ui.Click(tDialog, "PopCopy");
					// Closes the menu the message opened before the clipboard is read and the
					// dialog is left.
					Ui.Get<ContextMenuStrip>(tDialog, "PopInfo").Close();
					// Copy has put the link's address on the clipboard.
					Assert.Equal("info@vendor.example", Clipboard.GetText());
					Ui.Click(tDialog, "BtnOK");
				});
			}
		}

		[Fact]
		public void LicenseAndChangesEntriesPointAtFilesBesideTheProgram()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				// The license and read-me files are found beside the executable, and both menu
				// items are shown.
				Assert.Equal(Ui.HomeBase + "License.txt", tForm.m_tOptions.m_sLicenseFile);
				Assert.True(File.Exists(tForm.m_tOptions.m_sLicenseFile));
				Assert.True(Ui.Get<ToolStripMenuItem>(tForm, "MenLicense").Available);
				Assert.True(File.Exists(tForm.m_tOptions.m_sReadMeFile));
				Assert.True(Ui.Get<ToolStripMenuItem>(tForm, "MenReadMe").Available);
			}
			// With License.txt moved away, a fresh start hides the License item but not the
			// read-me item. The finally block moves the file back so later tests find it.
			File.Move(Ui.HomeBase + "License.txt", Ui.HomeBase + "License.txt.away");
			try
			{
				using (FrmKeyEvent tForm = Ui.Start())
				{
					Assert.False(Ui.Get<ToolStripMenuItem>(tForm, "MenLicense").Available);
					Assert.True(Ui.Get<ToolStripMenuItem>(tForm, "MenReadMe").Available);
				}
			}
			finally
			{
				File.Move(Ui.HomeBase + "License.txt.away", Ui.HomeBase + "License.txt");
			}
		}
	}
}
