/*
 * Checks what the program saves on close and reads on start, by starting and closing the main form
 * in a fresh per-user folder. A storage file beside the executable, written here through
 * ClassInit, decides where the ini goes: beside the program, into a named folder, or into the
 * per-user folder. An info file in the common application data folder records version, install
 * folder and install date. In these tests it is rewritten when its version differs from the
 * program's and left alone when the version matches.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace KeyEvent.Tests
{
	public class SettingsTests
	{
		static readonly string StorageFile = Ui.HomeBase + ClassOptions.KEYEVENT_STORAGE;

		/// <summary>
		/// Replaces the storage file with one holding a single key, so each call discards the
		/// previous setting.
		/// </summary>
		static void WriteStorage(string sKey, string sValue)
		{
			ClassInit tStorage = new ClassInit(false, "utf-8");
			tStorage.EntryAddString(sKey, sValue);
			tStorage.SaveToFile(StorageFile, false);
		}

		static void StartAndClose()
		{
			using (FrmKeyEvent tForm = Ui.Start())
			{
				tForm.Close();
			}
		}

		[Fact]
		public void EveryCloseSavesSettingsAndNextStartRestoresThem()
		{
			string sIni = Ui.NewUserFolder();
			int iPos = 30;
			// Each way of closing (the Quit menu, the OK button and Close) is tried with its own
			// position and separator, using 30, then 40, then 50. That way a value left by the
			// previous round cannot pass.
			foreach (string sClose in new[] { "MenQuit", "BtnOK", null })
			{
				using (FrmKeyEvent tForm = Ui.Start())
				{
					tForm.Location = new Point(iPos, iPos + 5);
					tForm.m_tOptions.m_sLogSeparator = "sep" + iPos;
					if (sClose == null)
					{
						tForm.Close();
					}
					else
					{
						Ui.Click(tForm, sClose);
					}
				}
				// The ini is written into the per-user folder that NewUserFolder points at.
				Assert.True(File.Exists(sIni));
				using (FrmKeyEvent tForm = Ui.Start())
				{
					Assert.Equal(new Point(iPos, iPos + 5), tForm.Location);
					Assert.Equal("sep" + iPos, tForm.m_tOptions.m_sLogSeparator);
				}
				iPos += 10;
			}
		}

		[Fact]
		public void StorageFileBesideProgramChoosesSettingsFolder()
		{
			string sUserIni = Ui.NewUserFolder();
			string sDir = Path.GetDirectoryName(sUserIni) + "-val";
			Directory.CreateDirectory(sDir);
			try
			{
				// The exe-path key set to 1 puts the ini beside the executable.
				WriteStorage(ClassOptions.KEYEVENT_STORAGE_EXEPATH, "1");
				StartAndClose();
				Assert.True(File.Exists(Ui.HomeBase + ClassOptions.KEYEVENT_FILE));

				// A named folder that exists wins, and nothing is written to the per-user folder.
				WriteStorage(ClassOptions.KEYEVENT_STORAGE_VAL, sDir);
				StartAndClose();
				Assert.True(File.Exists(Path.Combine(sDir, ClassOptions.KEYEVENT_FILE)));
				Assert.False(File.Exists(sUserIni));

				// A named folder that does not exist falls back to the per-user folder.
				WriteStorage(ClassOptions.KEYEVENT_STORAGE_VAL, sDir + "-missing");
				StartAndClose();
				Assert.True(File.Exists(sUserIni));
			}
			finally
			{
				// Removes the storage file and the exe-side ini so later tests use the per-user
				// folder.
				File.Delete(StorageFile);
				File.Delete(Ui.HomeBase + ClassOptions.KEYEVENT_FILE);
			}
		}

		[Fact]
		public void InfoFileIsWrittenOncePerVersion()
		{
			Ui.NewUserFolder();
			string sInfo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ClassOptions.ALTERNATE_PATH, ClassOptions.KEYEVENT_PATH, ClassOptions.KEYEVENT_INFO);
			ClassInit tInfo = new ClassInit(false, "utf-8");
			File.Delete(sInfo);
			StartAndClose();
			Assert.True(tInfo.LoadFromFile(sInfo, true));
			Assert.Equal(ClassOptions.KEYEVENT_VERSION, tInfo.EntryGetString(ClassOptions.KEYEVENT_INFO_VERSION, ""));
			Assert.Equal(Ui.HomeBase, tInfo.EntryGetString(ClassOptions.KEYEVENT_INFO_INSTALLDIR, ""));

			// An info file holding just the current version is left as is, so no install date
			// appears.
			tInfo.Clear();
			tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_VERSION, ClassOptions.KEYEVENT_VERSION);
			tInfo.SaveToFile(sInfo, false);
			StartAndClose();
			tInfo.LoadFromFile(sInfo, true);
			Assert.Equal("", tInfo.EntryGetString(ClassOptions.KEYEVENT_INFO_INSTALLDATE, ""));

			tInfo.Clear();
			// An older version makes the start rewrite the file with the current version and an
			// install date.
			tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_VERSION, "0.9");
			tInfo.SaveToFile(sInfo, false);
			StartAndClose();
			tInfo.LoadFromFile(sInfo, true);
			Assert.Equal(ClassOptions.KEYEVENT_VERSION, tInfo.EntryGetString(ClassOptions.KEYEVENT_INFO_VERSION, ""));
			Assert.NotEqual("", tInfo.EntryGetString(ClassOptions.KEYEVENT_INFO_INSTALLDATE, ""));
		}

		[Fact]
		public void NoIniLanguageNameLeavesTheDefaultLanguageForNextStart()
		{
			Ui.NewUserFolder();
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Ui.ChooseLanguage(tForm, "Deutsch", "BtnOK");
				// With this flag set, the chosen language name is not saved. The next start is
				// therefore English, while the flag itself is kept.
				tForm.m_tOptions.m_bNoIniLanguageName = true;
				tForm.Close();
			}
			using (FrmKeyEvent tForm = Ui.Start())
			{
				Assert.Equal("File", Ui.Get<ToolStripMenuItem>(tForm, "MenFile").Text);
				Assert.True(tForm.m_tOptions.m_bNoIniLanguageName);
			}
		}
	}
}
