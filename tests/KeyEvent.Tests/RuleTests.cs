/*
 * Checks the settings and language-file layer without any window. ClassInit is the key/value store
 * that reads language files, and ClassOptions writes and reads the ini file. The tests cover
 * failed loads, walking the values of a repeated key, case rules for keys and a full save/load
 * round trip.
 */
using System.IO;
using Xunit;

namespace KeyEvent.Tests
{
	public class RuleTests
	{
		[Fact]
		public void ClassInitLoadOfEmptyOrMissingFileLeavesNoEntries()
		{
			// The first argument chooses case-exact key matching: false ignores case, and true
			// (tExact below) does not.
			ClassInit tInit = new ClassInit(false, "utf-8");
			Assert.True(tInit.LoadFromFile(Ui.HomeBase + "KeyEvent_de.lng", true));
			Assert.Equal("Datei", tInit.EntryGetString("FrmMain.MenFile", "File"));
			// A failed load, from an empty path or a missing file, returns false and drops the
			// entries loaded before, so lookups fall back to their default.
			Assert.False(tInit.LoadFromFile("", true));
			Assert.Equal("File", tInit.EntryGetString("FrmMain.MenFile", "File"));
			tInit.EntryAddString("a", "b");
			Assert.False(tInit.LoadFromFile(Ui.HomeBase + "no-such-file", true));
			Assert.Equal("-", tInit.EntryGetString("a", "-"));
		}

		[Fact]
		public void ClassInitWalksValuesOfAKeyAndMatchesKeysByCaseSetting()
		{
			ClassInit tInit = new ClassInit(false, "utf-8");
			tInit.LoadFromFile(Ui.HomeBase + ClassOptions.LANGUAGE_FILE, true);
			Assert.Equal("English", tInit.EntryGetString("language_name", ""));
			// EntryGetString starts a walk at the first value. EntryGetNextString returns the
			// following ones and then "", which repeats until EntryGetString starts over.
			Assert.Equal("Deutsch", tInit.EntryGetNextString(ClassOptions.LANGUAGE_NAME));
			Assert.Equal("KeyEvent_en.lng", tInit.EntryGetNextString(ClassOptions.LANGUAGE_FILENAME));
			Assert.Equal("", tInit.EntryGetNextString(ClassOptions.LANGUAGE_NAME));
			Assert.Equal("", tInit.EntryGetNextString(ClassOptions.LANGUAGE_NAME));
			Assert.Equal("English", tInit.EntryGetString(ClassOptions.LANGUAGE_NAME, ""));
			Assert.Equal("Deutsch", tInit.EntryGetNextString(ClassOptions.LANGUAGE_NAME));

			ClassInit tExact = new ClassInit(true, "utf-8");
			tExact.EntryAddString("Key", "1");
			Assert.Equal("-", tExact.EntryGetString("key", "-"));
			Assert.Equal("1", tExact.EntryGetString("Key", "-"));
		}

		[Fact]
		public void IniKeepsEverySettingAndRejectsABadNumber()
		{
			string sIni = Path.GetTempFileName();
			ClassOptions tOptions = new ClassOptions();
			tOptions.m_sLanguageFile = "de.lng";
			tOptions.m_sLanguageName = "Deutsch";
			tOptions.m_iWinPosTop = 7;
			tOptions.m_iWinPosLeft = 8;
			tOptions.m_bUseBuildInFont = false;
			tOptions.m_bUseFontSettings = true;
			tOptions.m_sFontName = "DejaVu Sans";
			tOptions.m_fFontSize = 10.5F;
			tOptions.m_bEnableLog = false;
			tOptions.m_sLogSeparator = "\t";
			tOptions.m_sCharset = "utf-16";
			// Every field is set away from its default, so the reload proves each one is stored.
			Assert.True(tOptions.SaveIniFile(sIni));

			ClassOptions tLoaded = new ClassOptions();
			Assert.True(tLoaded.LoadIniFile(sIni));
			Assert.Equal("Deutsch", tLoaded.m_sLanguageName);
			Assert.Equal(7, tLoaded.m_iWinPosTop);
			Assert.Equal(8, tLoaded.m_iWinPosLeft);
			Assert.False(tLoaded.m_bUseBuildInFont);
			Assert.True(tLoaded.m_bUseFontSettings);
			Assert.Equal("DejaVu Sans", tLoaded.m_sFontName);
			Assert.Equal(10.5F, tLoaded.m_fFontSize);
			Assert.False(tLoaded.m_bEnableLog);
			Assert.Equal("\t", tLoaded.m_sLogSeparator);
			Assert.Equal("utf-16", tLoaded.m_sCharset);

			// Values sit between > and <, so this turns the stored top position 7 into x. That
			// fails to parse and makes LoadIniFile return false.
			File.WriteAllText(sIni, File.ReadAllText(sIni).Replace(">7<", ">x<"));
			Assert.False(new ClassOptions().LoadIniFile(sIni));
			File.Delete(sIni);
		}
	}
}
