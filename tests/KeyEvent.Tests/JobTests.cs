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
				Assert.Equal(Ui.HomeBase + "KeyEvent_en.lng", tForm.m_tOptions.m_sLanguageFile);
			}
		}

		[Fact]
		public void KeyShowsSixFormsAndModifiers()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Ui.Press(tForm, Keys.F1);
				Assert.Equal("112", Ui.Get<TextBox>(tForm, "EdtValue").Text);
				Assert.Equal("0070", Ui.Get<TextBox>(tForm, "EdtHexValue").Text);
				Assert.Equal("p", Ui.Get<TextBox>(tForm, "EdtCharValue").Text);
				Assert.Equal("VK_F1", Ui.Get<TextBox>(tForm, "EdtVKValue").Text);
				Assert.Equal("0070 (112)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);
				Assert.Equal("Keys.F1", Ui.Get<TextBox>(tForm, "EdtKeysValue").Text);

				Ui.Get<CheckBox>(tForm, "ChkCtrl").Checked = true;
				Ui.Press(tForm, Keys.F1);
				Assert.Equal("4070 (16496)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);

				Ui.Get<CheckBox>(tForm, "ChkUpdateCtrlKeys").Checked = true;
				Ui.Key(tForm, 0x0100, Keys.ShiftKey);
				Ui.Press(tForm, Keys.F1);
				Assert.Equal("2070 (8304)", Ui.Get<TextBox>(tForm, "EdtTShortCutValue").Text);
				Assert.False(Ui.Get<CheckBox>(tForm, "ChkCtrl").Checked);
				Ui.Key(tForm, 0x0101, Keys.ShiftKey);
				Ui.Press(tForm, Keys.A);
				Assert.False(Ui.Get<CheckBox>(tForm, "ChkShift").Checked);
				Assert.Equal("", Ui.Get<TextBox>(tForm, "EdtVKValue").Text);
			}
		}

		[Fact]
		public void LogCollectsKeysAndLogDialogEditsSavesOpens()
		{
			Ui.NewUserFolder();
			string sFile = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".txt");
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Ui.Press(tForm, Keys.F1);
				Ui.Press(tForm, Keys.A);
				string sLog = "112;0070;p;VK_F1;0070 (112);Keys.F1" + System.Environment.NewLine + "65;0041;A;;0041 (65);Keys.A";
				Assert.Equal(sLog, tForm.m_tOptions.m_sLogContent);

				// Save as writes the shown text, New empties it, Open reads the file back, OK keeps it.
				Ui.Dialog(() => Ui.Click(tForm, "MenLog"), tLog =>
				{
					RichTextBox tMemo = Ui.Get<RichTextBox>(tLog, "MemLog");
					Assert.Equal(sLog, tMemo.Text.Replace("\n", System.Environment.NewLine));
					Ui.Dialog(() => Ui.Click(tLog, "MenSaveAs"), tFile => Ui.ChooseFile(tFile, sFile));
					Ui.Click(tLog, "MenNew");
					Assert.Equal("", tMemo.Text);
					Ui.Dialog(() => Ui.Click(tLog, "MenOpen"), tFile => Ui.ChooseFile(tFile, sFile));
					Assert.Contains("65;0041;A;;0041 (65);Keys.A", tMemo.Text);
					tMemo.Text = "edited";
					Ui.Click(tLog, "BtnOK");
				});
				Assert.Contains("112;0070;p;VK_F1;0070 (112);Keys.F1", File.ReadAllText(sFile));
				Assert.Equal("edited", tForm.m_tOptions.m_sLogContent);

				Ui.Dialog(() => Ui.Click(tForm, "MenLog"), tLog =>
				{
					Ui.Click(tLog, "BtnClear");
					Ui.Click(tLog, "BtnOK");
				});
				Assert.Equal("", tForm.m_tOptions.m_sLogContent);
			}
			File.Delete(sFile);
		}
	}
}
