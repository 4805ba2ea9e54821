using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace KeyEvent
{
	/// <summary>
	/// The program's settings and the names of its files, folders and web addresses. LoadIniFile
	/// and SaveIniFile keep the settings in the ini file through ClassInit.
	/// </summary>
	public class ClassOptions
	{
		public const string KEYEVENT_VERSION = "1.0.0";
		public const string KEYEVENT_VERSION_CHECK_WEBLINK = "http://www.vendor.example/update/";
		public const string KEYEVENT_VERSION_CHECK = "keyevent.php?version=" + KEYEVENT_VERSION;

		// Folders below the per-user and the shared data folder.
		public const string ALTERNATE_PATH = "Vendor";
		public const string KEYEVENT_PATH = "KeyEvent";

		// Files beside the executable.
		public const string KEYEVENT_LICENSE_FILE = "License.txt";
		public const string KEYEVENT_README_FILE = "Changes.txt";
		public const string LANGUAGE_FILE = "KeyEventLanguages.ini";
		public const string KEYEVENT_STORAGE = "KeyEventStorage.ini";
		public const string KEYEVENT_STORAGE_EXEPATH = "EXEPATH";
		public const string KEYEVENT_STORAGE_VAL = "VAL";

		// Keys of the languages file.
		public const string LANGUAGE_DEFAULT = "LANGUAGE_DEFAULT";
		public const string LANGUAGE_NAME = "LANGUAGE_NAME";
		public const string LANGUAGE_FILENAME = "LANGUAGE_FILENAME";

		// The info file in the shared data folder and its keys.
		public const string KEYEVENT_INFO = "KeyEventInfo.ini";
		public const string KEYEVENT_INFO_INSTALLDIR = "INSTALLDIR";
		public const string KEYEVENT_INFO_LANGUAGEFILE = "LANGUAGEFILE";
		public const string KEYEVENT_INFO_INIFILE = "INIFILE";
		public const string KEYEVENT_INFO_VERSION = "VERSION";
		public const string KEYEVENT_INFO_INSTALLDATE = "INSTALLDATE";

		// The ini file in the settings folder and its keys.
		public const string KEYEVENT_FILE = "KeyEvent.ini";
		public const string KEYEVENT_INI_LANGUAGENAME = "LANGUAGENAME";
		public const string KEYEVENT_INI_NOLANGUAGENAME = "NOLANGUAGENAME";
		public const string KEYEVENT_INI_WINPOSTOP = "WINPOSTOP";
		public const string KEYEVENT_INI_WINPOSLEFT = "WINPOSLEFT";
		public const string KEYEVENT_INI_USEBUILDINFONT = "USEBUILDINFONT";
		public const string KEYEVENT_INI_USEFONTSETTINGS = "USEFONTSETTINGS";
		public const string KEYEVENT_INI_FONTNAME = "FONTNAME";
		public const string KEYEVENT_INI_FONTSIZE = "FONTSIZE";
		public const string KEYEVENT_INI_ENABLELOG = "ENABLELOG";
		public const string KEYEVENT_INI_LOGSEPARATOR = "LOGSEPARATOR";
		public const string KEYEVENT_INI_CHARSET = "CHARSET";
		public const string KEYEVENT_INI_CHARSETINTERNAL = "CHARSETINTERNAL";

		// Charset of the program's own files; m_sCharset is that of log files, "" for the default.
		public string m_sCharsetInternal = "utf-8";
		public string m_sCharset = "";

		// Folders end with the separator, since file names are appended directly.
		public string m_sHomeBase = "";
		public string m_sAppDir = "";
		public string m_sPathSeparator = Path.DirectorySeparatorChar.ToString();
		public bool m_bUserDefStorage = false;
		public string[] m_saArgs;

		public string m_sIniFile = "";
		public string m_sLicenseFile = "";
		public string m_sReadMeFile = "";
		public string m_sLanguagesFile = "";
		public string m_sLanguageFile = "";
		public string m_sLanguageName = "";
		// Keeps the language name out of the ini, so each start takes the languages file's default.
		public bool m_bNoIniLanguageName = false;

		// -1: no stored position, the designer location stays.
		public int m_iWinPosTop = -1;
		public int m_iWinPosLeft = -1;

		public bool m_bUseBuildInFont = true;
		public bool m_bUseFontSettings = false;
		public string m_sFontName = "Microsoft Sans Serif";
		public float m_fFontSize = 9F;
		public Font m_tFont = null;

		public bool m_bEnableLog = true;
		public string m_sLogSeparator = ";";
		public string m_sLogContent = "";

		public bool LoadIniFile(string sFileName)
		{
			ClassInit tIni = new ClassInit(false, m_sCharsetInternal);

			if (!tIni.LoadFromFile(sFileName, false))
			{
				return false;
			}

			try
			{
				m_sLanguageName = tIni.EntryGetString(KEYEVENT_INI_LANGUAGENAME, m_sLanguageName);
				m_bNoIniLanguageName = tIni.EntryGetString(KEYEVENT_INI_NOLANGUAGENAME, "0") == "1";
				m_iWinPosTop = int.Parse(tIni.EntryGetString(KEYEVENT_INI_WINPOSTOP, m_iWinPosTop.ToString()));
				m_iWinPosLeft = int.Parse(tIni.EntryGetString(KEYEVENT_INI_WINPOSLEFT, m_iWinPosLeft.ToString()));
				m_bUseBuildInFont = tIni.EntryGetString(KEYEVENT_INI_USEBUILDINFONT, "1") == "1";
				m_bUseFontSettings = tIni.EntryGetString(KEYEVENT_INI_USEFONTSETTINGS, "0") == "1";
				m_sFontName = tIni.EntryGetString(KEYEVENT_INI_FONTNAME, m_sFontName);
				m_fFontSize = float.Parse(tIni.EntryGetString(KEYEVENT_INI_FONTSIZE, "9"), CultureInfo.InvariantCulture);
				m_bEnableLog = tIni.EntryGetString(KEYEVENT_INI_ENABLELOG, "1") == "1";
				m_sLogSeparator = tIni.EntryGetString(KEYEVENT_INI_LOGSEPARATOR, m_sLogSeparator);
				m_sCharset = tIni.EntryGetString(KEYEVENT_INI_CHARSET, m_sCharset);
				m_sCharsetInternal = tIni.EntryGetString(KEYEVENT_INI_CHARSETINTERNAL, m_sCharsetInternal);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The language name is written only while a language file is in use.
		/// </summary>
		public bool SaveIniFile(string sFileName)
		{
			ClassInit tIni = new ClassInit(false, m_sCharsetInternal);

			tIni.EntryAddString(KEYEVENT_INI_LANGUAGENAME, m_sLanguageFile != "" ? m_sLanguageName : "");
			tIni.EntryAddString(KEYEVENT_INI_NOLANGUAGENAME, m_bNoIniLanguageName ? "1" : "0");
			tIni.EntryAddString(KEYEVENT_INI_WINPOSTOP, m_iWinPosTop.ToString());
			tIni.EntryAddString(KEYEVENT_INI_WINPOSLEFT, m_iWinPosLeft.ToString());
			tIni.EntryAddString(KEYEVENT_INI_USEBUILDINFONT, m_bUseBuildInFont ? "1" : "0");
			tIni.EntryAddString(KEYEVENT_INI_USEFONTSETTINGS, m_bUseFontSettings ? "1" : "0");
			tIni.EntryAddString(KEYEVENT_INI_FONTNAME, m_sFontName);
			tIni.EntryAddString(KEYEVENT_INI_FONTSIZE, m_fFontSize.ToString(CultureInfo.InvariantCulture));
			tIni.EntryAddString(KEYEVENT_INI_ENABLELOG, m_bEnableLog ? "1" : "0");
			tIni.EntryAddString(KEYEVENT_INI_LOGSEPARATOR, m_sLogSeparator);
			tIni.EntryAddString(KEYEVENT_INI_CHARSET, m_sCharset);
			tIni.EntryAddString(KEYEVENT_INI_CHARSETINTERNAL, m_sCharsetInternal);

			return tIni.SaveToFile(sFileName, false);
		}

		/// <summary>
		/// Scales a value laid out at 96 dpi to the screen's dpi.
		/// </summary>
		public int CalcDPIValue(int iValue)
		{
			using (Graphics tGraphics = Graphics.FromHwnd(IntPtr.Zero))
			{
				return (int)Math.Round(iValue * tGraphics.DpiY / 96F);
			}
		}
	}
}
