/*
 * Shows, for each key press or release, the key's virtual-key number as decimal, hex, character,
 * two enum names and a code with modifier bits added, and can append each result as one line to a
 * log held in the shared options. An application-wide message filter records which keys are
 * currently down, and ProcessCmdKey hands each key message to CheckKey, which fills the read-only
 * fields and the log. At start-up the form resolves its storage folder, loads the ini file,
 * applies language, window position and font, and it saves the ini file again when closing. Menu
 * items open dialogs that share the same options object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace KeyEvent
{
    public partial class FrmKeyEvent: Form
    {
        /// <summary>
        /// Options shared by reference with the Language, Options and Log dialogs; they read and
        /// change it, and it is written to the ini file on closing.
        /// </summary>
        public ClassOptions m_tOptions;
        /// <summary>
        /// Loaded language entries; SetLanguage reloads it from a file, and it is passed to dialogs
        /// that take it.
        /// </summary>
        public ClassInit m_tLanguage;
        /// <summary>
        /// Records which keys are currently down; CheckKey reads it to set the Shift, Ctrl and Alt
        /// boxes.
        /// </summary>
        private KeyMessageFilter m_tFilter = new KeyMessageFilter();


        public FrmKeyEvent()
        {
            this.InitializeComponent();
            
            m_tOptions = new ClassOptions ();
            // Created with the charset default here; DialogInit sets the charset again once the
            // ini file has been read.
            m_tLanguage = new ClassInit(false, m_tOptions.m_sCharsetInternal);

            this.DialogInit();

            // Registered after DialogInit, so key messages are recorded from then on, before the
            // form handles them.
            Application.AddMessageFilter(m_tFilter);

        }
        /// <summary>
        /// Order matters: InitHomeFolders must run first because it sets m_sHomeBase and m_sAppDir,
        /// which every path below is built from, and the ini file must be loaded before the
        /// charset, language and font settings are read from the options.
        /// </summary>
        private void DialogInit()
        {
            this.InitHomeFolders();

            m_tOptions.m_sLicenseFile = m_tOptions.m_sHomeBase + ClassOptions.KEYEVENT_LICENSE_FILE;
            m_tOptions.m_sReadMeFile = m_tOptions.m_sHomeBase + ClassOptions.KEYEVENT_README_FILE;

            // Menu items for a missing license or readme file are hidden once here; the check is
            // not repeated later.
            if (!File.Exists (m_tOptions.m_sLicenseFile))
            {
                this.MenLicense.Visible = false;
            }
            if (!File.Exists (m_tOptions.m_sReadMeFile))
            {
                this.MenReadMe.Visible = false;
            }

            m_tOptions.m_sIniFile = m_tOptions.m_sAppDir + ClassOptions.KEYEVENT_FILE;
            m_tOptions.LoadIniFile(m_tOptions.m_sIniFile);

            m_tLanguage.SetCharset(m_tOptions.m_sCharsetInternal);
            this.SetLanguageMenu(m_tOptions.m_sLanguageName);
            

            // Both coordinates must be zero or more; if either is negative, such as -1, the window
            // keeps the position it already has.
            if (m_tOptions.m_iWinPosTop >= 0 && m_tOptions.m_iWinPosLeft >= 0)
            {
                Top = m_tOptions.m_iWinPosTop;
                Left = m_tOptions.m_iWinPosLeft;
            }

            // My Font Settings
            if (!m_tOptions.m_bUseBuildInFont)
            {
                // Without font settings the system icon-title font is used; otherwise the
                // configured name and size keep the current style.
                if (!m_tOptions.m_bUseFontSettings)
                {
                    Font = SystemFonts.IconTitleFont;
                }
                else
                {
                    Font = new System.Drawing.Font(m_tOptions.m_sFontName, m_tOptions.m_fFontSize, Font.Style);
                }
                m_tOptions.m_tFont = Font;
            }

            // The menu always uses the system menu font, whatever font the rest of the form gets.
            this.MenuMain.Font = System.Drawing.SystemFonts.MenuFont;

        }

        private void FrmKeyEvent_FormClosing(object Sender, FormClosingEventArgs e)
        {
            // With this flag set, the language file is cleared before saving.
            if (m_tOptions.m_bNoIniLanguageName)
            {
                m_tOptions.m_sLanguageFile = "";
            }

            // A minimized window's Top and Left are not its normal position, so RestoreBounds
            // supplies the position to store instead.
            if (this.WindowState != FormWindowState.Minimized)
            {
                m_tOptions.m_iWinPosTop = Top;
                m_tOptions.m_iWinPosLeft = Left;
            }
            else
            {
                m_tOptions.m_iWinPosTop = RestoreBounds.Top;
                m_tOptions.m_iWinPosLeft = RestoreBounds.Left;
            }

            m_tOptions.SaveIniFile(m_tOptions.m_sIniFile);

        }

        /// <summary>
        /// Handles WM_KEYDOWN, WM_KEYUP and WM_SYSKEYDOWN, so every field is refreshed on release
        /// as well as on press; WM_SYSKEYUP does not reach CheckKey from here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == (int)ClassVKCodes.WinWindowsMessages.WM_KEYDOWN || msg.Msg == (int)ClassVKCodes.WinWindowsMessages.WM_KEYUP || msg.Msg == (int)ClassVKCodes.WinWindowsMessages.WM_SYSKEYDOWN)
            {
                // The key is shown and logged first; only then are some keys replaced before base
                // processing.
                this.CheckKey(msg,keyData);
                // Enter, Escape, Space and the Alt key are passed on as Keys.None. The comparisons
                // are exact, so a combination such as Shift+Enter carries a modifier bit, is not
                // equal, and passes unchanged.
                if (keyData == Keys.Enter || keyData == Keys.Return)
                {
                    keyData = Keys.None;
                }

                if (keyData == Keys.Escape)
                {
                    keyData = Keys.None;
                }

                if (keyData == Keys.Space)
                {
                    keyData = Keys.None;
                }
                if (keyData == Keys.Menu)
                {
                    keyData = Keys.None;
                }
            }

            //Preserve default behavior
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fills the six fields and builds one log line from the same values, in field order,
        /// joined by m_sLogSeparator, with no separator after the last.
        /// </summary>
        private void CheckKey(Message tMessage,Keys tKeys)
        {

            // When ticked, the three boxes follow the filter's key table. Because the filter sees
            // a message before it reaches ProcessCmdKey, pressing Shift ticks ChkShift on that
            // same WM_KEYDOWN. When unticked, the boxes keep whatever the user set by hand.
            if (ChkUpdateCtrlKeys.Checked)
            {
                if (m_tFilter.IsKeyPressed(Keys.ShiftKey))
                {
                    ChkShift.Checked = true;
                }
                else
                {
                    ChkShift.Checked = false;
                }
                if (m_tFilter.IsKeyPressed(Keys.ControlKey))
                {
                    ChkCtrl.Checked = true;
                }
                else
                {
                    ChkCtrl.Checked = false;
                }
                if (m_tFilter.IsKeyPressed(Keys.Menu))
                {
                    ChkAlt.Checked = true;
                }
                else
                {
                    ChkAlt.Checked = false;
                }
            }

            // Key Value
            string sValue = this.GetKeyAsValue(tMessage, tKeys);
            this.EdtValue.Text = sValue;
            string sLog = sValue + m_tOptions.m_sLogSeparator;

            // Key Value HEX
            sValue = this.GetKeyAsHexValue(tMessage, tKeys);
            this.EdtHexValue.Text = sValue;
            sLog += sValue + m_tOptions.m_sLogSeparator;

            // Key Value CHAR
            sValue = this.GetKeyAsCharValue(tMessage, tKeys);
            this.EdtCharValue.Text = sValue;
            sLog += sValue + m_tOptions.m_sLogSeparator;


            //Display for VK Codes
            sValue = this.GetKeyAsVKValue(tMessage, tKeys);
            this.EdtVKValue.Text = sValue;
            sLog += sValue + m_tOptions.m_sLogSeparator;

            //Display for TShortcut
            sValue = this.GetKeyAsTShortValue(tMessage, tKeys);
            this.EdtTShortCutValue.Text = sValue;
            sLog += sValue + m_tOptions.m_sLogSeparator;

            //Display for Keys
            sValue = this.GetKeyAsKeysValue(tMessage, tKeys);
            this.EdtKeysValue.Text = sValue;
            sLog += sValue ;

            // Log
            if (m_tOptions.m_bEnableLog)
            {
                // The first line is stored as is; later lines are joined with a newline, so the
                // log has no trailing newline.
                if (m_tOptions.m_sLogContent == "")
                {
                    m_tOptions.m_sLogContent = sLog;
                }
                else
                {
                    m_tOptions.m_sLogContent = m_tOptions.m_sLogContent + System.Environment.NewLine + sLog;
                }
            }

            return;

        }
        /// <summary>
        /// Only WParam, the virtual-key number, is used; tKeys with its modifier bits is ignored by
        /// this and the following converters. Example: the A key gives "65".
        /// </summary>
        private string GetKeyAsValue(Message tMessage, Keys tKeys)
        {
            int iValue = tMessage.WParam.ToInt32();
            string sValue = iValue.ToString();
            return sValue;
        }
        private string GetKeyAsHexValue(Message tMessage, Keys tKeys)
        {
            int iValue = tMessage.WParam.ToInt32();
            // Four lowercase hex digits, zero-padded: 65 becomes "0041", 13 becomes "000d".
            string sValue =  iValue.ToString("x4");
            return sValue;
        }
        private string GetKeyAsCharValue(Message tMessage, Keys tKeys)
        {
            // Treats the virtual-key number as a character code. For letters and digits this is
            // the printed character, 65 gives "A", but for other keys it is unrelated, 112 (F1)
            // gives "p".
            string sValue = (Convert.ToChar(tMessage.WParam.ToInt32())).ToString();
            return sValue;
        }
        /// <summary>
        /// Adds 0x2000 for Shift, 0x4000 for Ctrl and 0x8000 for Alt to the key number, based on
        /// the checkbox states rather than the filter. Example: A with Ctrl ticked gives 65 + 16384
        /// = 16449, shown as "4041 (16449)".
        /// </summary>
        private string GetKeyAsTShortValue(Message tMessage, Keys tKeys)
        {
            int iShiftState = 0;

            if (ChkShift.Checked)
            {
                iShiftState = iShiftState + 0x2000;
            }
            if (ChkCtrl.Checked)
            {
                iShiftState = iShiftState + 0x4000;
            }
            if (ChkAlt.Checked)
            {
                iShiftState = iShiftState + 0x8000;
            }

            int iValue = tMessage.WParam.ToInt32() + iShiftState;
            string sValue = iValue.ToString("x4") + " ("+iValue.ToString()+")";

            return sValue;
        }
        /// <summary>
        /// Linear search over the WinUserKeys values; the first one equal to the key number wins,
        /// and an empty string means no match.
        /// </summary>
        private string GetKeyAsVKValue(Message tMessage, Keys tKeys)
        {
            string sReturn = "";

            int iValue = tMessage.WParam.ToInt32();

            foreach (ClassVKCodes.WinUserKeys tKey in (ClassVKCodes.WinUserKeys[])Enum.GetValues(typeof(ClassVKCodes.WinUserKeys)))
            {
                if ((int)tKey == iValue)
                {
                    sReturn = tKey.ToString();
                    break;
                }

            }

            return sReturn;
        }
        /// <summary>
        /// Same search over System.Windows.Forms.Keys with a "Keys." prefix. WParam carries no
        /// modifier bits, so Shift shows as Keys.ShiftKey, never Keys.Shift. Where names share a
        /// value, such as Enter and Return, the first found is used.
        /// </summary>
        private string GetKeyAsKeysValue(Message tMessage, Keys tKeys)
        {
            string sReturn = "";

            int iValue = tMessage.WParam.ToInt32();

            foreach (Keys tKey in (Keys[])Enum.GetValues(typeof(Keys)))
            {
                if ((int)tKey == iValue)
                {
                    sReturn = "Keys." + tKey.ToString();
                    break;
                }

            }
            return sReturn;
        }
        /// <summary>
        /// Also wired to the OK button, so both close the form and trigger the ini save in
        /// FormClosing.
        /// </summary>
        private void MenQuit_Click(Object Sender, EventArgs e)
        {
            Close();
        }
        private void MenLanguage_Click(Object Sender, EventArgs e)
        {
            FrmLanguage dlg;

            dlg = new FrmLanguage(this.Font,ref m_tOptions);
            // The chosen language file is applied only on OK; cancelling keeps the current texts.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_tOptions.m_sLanguageFile = dlg.m_sCurrentLanguageFile;
                this.SetLanguage(m_tOptions.m_sLanguageFile);
            }
            dlg.Dispose();

        }

        private void MenOptions_Click(Object Sender, EventArgs e)
        {
            FrmOptions dlg;

            dlg = new FrmOptions(this.Font,this.m_tLanguage,ref m_tOptions);

            // On OK the dialog writes its values into the shared options and the form takes over
            // the dialog's font.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dlg.StoreOptions();
                this.Font = dlg.Font;
            }
            dlg.Dispose();

        }
        private void MenLog_Click(Object Sender, EventArgs e)
        {
            FrmLog dlg;

            dlg = new FrmLog(this.Font,m_tLanguage,ref m_tOptions);
            dlg.ShowDialog();
            dlg.Dispose();
        }
        private void MenUsage_Click(Object Sender, EventArgs e)
        {
            FrmHelp dlg;

            dlg = new FrmHelp(this.Font,m_tLanguage,m_tOptions);
            dlg.ShowDialog();
            dlg.Dispose();

        }
        private void MenLicense_Click(Object Sender, EventArgs e)
        {
            // Only reachable when the file existed at start-up, since DialogInit hides the item
            // otherwise.
            Process.Start(m_tOptions.m_sLicenseFile);
        }
        private void MenReadMe_Click(Object Sender, EventArgs e)
        {
            Process.Start(m_tOptions.m_sReadMeFile);
        }
        private void MenCheckUpdate_Click(Object Sender, EventArgs e)
        {
            // The target is two constants joined without a separator.
            Process.Start(ClassOptions.KEYEVENT_VERSION_CHECK_WEBLINK+ClassOptions.KEYEVENT_VERSION_CHECK);
        }
        private void MenInfo_Click(Object Sender, EventArgs e)
        {
            FrmInfo dlg;

            dlg = new FrmInfo(this.Font,m_tLanguage);
            dlg.ShowDialog();
            dlg.Dispose();
        }
        /// <summary>
        /// Picks the folder for the ini file. A storage file next to the executable may either say
        /// "1" for the executable's own folder or give a folder path that must already exist.
        /// Otherwise a per-user folder under ApplicationData is used and created in two levels.
        /// </summary>
        private void InitHomeFolders()
        {
            ClassInit tStorageFile = new ClassInit(false, m_tOptions.m_sCharsetInternal);

            m_tOptions.m_bUserDefStorage = false;
            m_tOptions.m_saArgs = Environment.GetCommandLineArgs();
            m_tOptions.m_sHomeBase = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + m_tOptions.m_sPathSeparator;
                        
            String sStorageFile = m_tOptions.m_sHomeBase + ClassOptions.KEYEVENT_STORAGE;
            if (tStorageFile.LoadFromFile(sStorageFile, true))
            {
                String sPath = tStorageFile.EntryGetString(ClassOptions.KEYEVENT_STORAGE_EXEPATH, "");

                // Exactly "1" selects the executable folder; any other value is tried as a folder
                // path in the second entry.
                if (sPath == "1")
                {
                    m_tOptions.m_sAppDir = m_tOptions.m_sHomeBase;
                    m_tOptions.m_bUserDefStorage = true;
                }
                else
                {
                    sPath = tStorageFile.EntryGetString(ClassOptions.KEYEVENT_STORAGE_VAL, "");
                    // A path that does not exist is ignored, and the per-user folder below is
                    // used.
                    if (System.IO.Directory.Exists(sPath))
                    {
                        m_tOptions.m_sAppDir = System.IO.Path.GetFullPath(sPath);
                        m_tOptions.m_sAppDir +=m_tOptions.m_sPathSeparator;
                        m_tOptions.m_bUserDefStorage = true;
                    }
                }

            }

            if (!m_tOptions.m_bUserDefStorage)
            {
                m_tOptions.m_sAppDir = Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData) + m_tOptions.m_sPathSeparator;
                m_tOptions.m_sAppDir = m_tOptions.m_sAppDir + ClassOptions.ALTERNATE_PATH + m_tOptions.m_sPathSeparator;

                try
                {
                    
                    if (!System.IO.Directory.Exists(m_tOptions.m_sAppDir))
                    {
                        System.IO.Directory.CreateDirectory(m_tOptions.m_sAppDir);
                    }
                    
                    m_tOptions.m_sAppDir = m_tOptions.m_sAppDir + ClassOptions.KEYEVENT_PATH +  m_tOptions.m_sPathSeparator;
                    if (!System.IO.Directory.Exists(m_tOptions.m_sAppDir))
                    {
                        System.IO.Directory.CreateDirectory(m_tOptions.m_sAppDir);
                    }
                }
                catch(Exception )
                {
                        // If either folder cannot be created, the executable folder is used, but
                        // m_bUserDefStorage stays false, so the info file below is still
                        // attempted.
                        m_tOptions.m_sAppDir = m_tOptions.m_sHomeBase;
                }
            }


            if (!m_tOptions.m_bUserDefStorage)
            {
                //  Write Info File to ProgramData 

                CreateInfoFile();             
            }
        }
        /// <summary>
        /// Writes an info file into a two-level folder under CommonApplicationData. An existing
        /// file whose version entry equals the current version is left untouched; otherwise it is
        /// rewritten with install folder, language list name, ini name, version and the current
        /// time. Any exception is swallowed, so start-up continues without it.
        /// </summary>
        private void CreateInfoFile()
        {
            ClassInit tInfo = new ClassInit(false, m_tOptions.m_sCharsetInternal);

            try
            {
            
                String sDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                String sInfoFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                sInfoFile = sInfoFile + m_tOptions.m_sPathSeparator + ClassOptions.ALTERNATE_PATH + m_tOptions.m_sPathSeparator;
                if (!System.IO.Directory.Exists(sInfoFile))
                {
                    System.IO.Directory.CreateDirectory(sInfoFile);
                }
                sInfoFile = sInfoFile + ClassOptions.KEYEVENT_PATH + m_tOptions.m_sPathSeparator;
                if (!System.IO.Directory.Exists(sInfoFile))
                {
                    System.IO.Directory.CreateDirectory(sInfoFile);
                }
                sInfoFile = sInfoFile + ClassOptions.KEYEVENT_INFO;

                if (System.IO.File.Exists(sInfoFile))
                {
                    tInfo.LoadFromFile(sInfoFile, true);

                    if (tInfo.EntryGetString(ClassOptions.KEYEVENT_INFO_VERSION,"") == ClassOptions.KEYEVENT_VERSION)
                    {
                        return;
                    }

                }

                // Clear removes whatever a loaded older file held, so only the five entries below
                // are written.
                tInfo.Clear();

                tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_INSTALLDIR, m_tOptions.m_sHomeBase);
                tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_LANGUAGEFILE, ClassOptions.LANGUAGE_FILE);
                tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_INIFILE, ClassOptions.KEYEVENT_FILE);
                tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_VERSION, ClassOptions.KEYEVENT_VERSION);
                tInfo.EntryAddString(ClassOptions.KEYEVENT_INFO_INSTALLDATE, sDate);

                tInfo.SaveToFile(sInfoFile, false);

            }
            catch (Exception )
            {
                // nothing
            }
   
        }

        /// <summary>
        /// Resolves the language file from a name. An empty sDefLanguage falls back to the default
        /// named in the languages list; if no name matches, the built-in English texts stay in
        /// place.
        /// </summary>
        private void SetLanguageMenu(String sDefLanguage)
        {
            String sLanguageName = "";
            String sLanguageFile = "";
            String sDefaultLanguageName = "";

            ClassInit tLanguageFile = new ClassInit(false, m_tOptions.m_sCharsetInternal);
            m_tOptions.m_sLanguagesFile = m_tOptions.m_sHomeBase + ClassOptions.LANGUAGE_FILE;


            if (sDefLanguage!="")
            {
                sDefaultLanguageName = sDefLanguage;
            }

            // default English
            m_tOptions.m_sLanguageFile = "";
            // Built-in English texts are applied first, so the form has texts even when the
            // languages list is missing.
            this.SetLanguage(m_tOptions.m_sLanguageFile);


            if (tLanguageFile.LoadFromFile(m_tOptions.m_sLanguagesFile,true))
            {
                // Default Language
                if (sDefaultLanguageName == "")
                {
                    sDefaultLanguageName = tLanguageFile.EntryGetString(ClassOptions.LANGUAGE_DEFAULT, "");
                }

                // Default Languages
                if (m_tOptions.m_sLanguageFile == "")
                {
                    sLanguageName = tLanguageFile.EntryGetString(ClassOptions.LANGUAGE_NAME, "");
                    sLanguageFile = tLanguageFile.EntryGetString(ClassOptions.LANGUAGE_FILENAME, "");
                    // Names and file names are read as parallel entry sequences; the walk stops at
                    // the first empty one of either, so a name without a file ends the search.
                    while (sLanguageName != "" && sLanguageFile != "")
                    {
                        if (sLanguageName == sDefaultLanguageName)
                        {
                            // Language file names in the list are relative to the executable
                            // folder.
                            m_tOptions.m_sLanguageFile = m_tOptions.m_sHomeBase + sLanguageFile;
                            m_tOptions.m_sLanguageName = sDefaultLanguageName;
                            break;
                        }
                        sLanguageName = tLanguageFile.EntryGetNextString(ClassOptions.LANGUAGE_NAME);
                        sLanguageFile = tLanguageFile.EntryGetNextString(ClassOptions.LANGUAGE_FILENAME);
                    }
                }

                this.SetLanguage(m_tOptions.m_sLanguageFile);

            }






        }
        /// <summary>
        /// Each control takes the entry under its FrmMain key, with the English text as the default
        /// argument; menu items, labels, checkboxes and the OK button are covered.
        /// </summary>
        private void SetLanguage(String sLanguageFile)
        {
            this.m_tLanguage.LoadFromFile(sLanguageFile, true);

            this.MenFile.Text = this.m_tLanguage.EntryGetString("FrmMain.MenFile", "File");
            this.MenQuit.Text = this.m_tLanguage.EntryGetString("FrmMain.MenQuit", "Quit");
            this.MenView.Text = this.m_tLanguage.EntryGetString("FrmMain.MenView", "View");
            this.MenLog.Text = this.m_tLanguage.EntryGetString("FrmMain.MenLog", "Log");
            this.MenLanguage.Text = this.m_tLanguage.EntryGetString("FrmMain.MenLanguage", "Language");
            this.MenOptions.Text = this.m_tLanguage.EntryGetString("FrmMain.MenOptions", "Options");
            this.MenHelp.Text = this.m_tLanguage.EntryGetString("FrmMain.MenHelp", "?");
            this.MenUsage.Text = this.m_tLanguage.EntryGetString("FrmMain.MenUsage", "Help");
            this.MenLicense.Text = this.m_tLanguage.EntryGetString("FrmMain.MenLicense", "License");
            this.MenReadMe.Text = this.m_tLanguage.EntryGetString("FrmMain.MenReadMe", "Changes");
            this.MenCheckUpdate.Text = this.m_tLanguage.EntryGetString("FrmMain.MenCheckUpdate", "Check for update");
            this.MenInfo.Text = this.m_tLanguage.EntryGetString("FrmMain.MenInfo", "Info");

            this.LblPressAnyKey.Text = this.m_tLanguage.EntryGetString("FrmMain.LblPressAnyKey", "Press any key to retrieve its values");
            this.LblValue.Text = this.m_tLanguage.EntryGetString("FrmMain.LblValue", "Value");
            this.LblHexValue.Text = this.m_tLanguage.EntryGetString("FrmMain.LblHexValue", "Value (HEX)");
            this.LblCharValue.Text = this.m_tLanguage.EntryGetString("FrmMain.LblCharValue", "Value (CHAR)");
            this.LblVKValue.Text = this.m_tLanguage.EntryGetString("FrmMain.LblVKValue", "Value (VK)");
            this.LblTShortCutValue.Text = this.m_tLanguage.EntryGetString("FrmMain.LblTShortCutValue", "Value (TShortCut)");
            this.LblKeysValue.Text = this.m_tLanguage.EntryGetString("FrmMain.LblKeysValue", "Value (Keys)");
            this.ChkCtrl.Text = this.m_tLanguage.EntryGetString("FrmMain.ChkCtrl", "Ctrl");
            this.ChkShift.Text = this.m_tLanguage.EntryGetString("FrmMain.ChkShift", "Shift");
            this.ChkAlt.Text = this.m_tLanguage.EntryGetString("FrmMain.ChkAlt", "Alt");
            this.ChkUpdateCtrlKeys.Text = this.m_tLanguage.EntryGetString("FrmMain.ChkUpdateCtrlKeys", "Update Ctrl keys");


            this.BtnOK.Text = this.m_tLanguage.EntryGetString("FrmMain.BtnOK", "OK");

        }

        /// <summary>
        /// Tracks per-key up or down state from raw key messages for the whole application. System
        /// key messages are included, so Alt, reported as Keys.Menu, is tracked too.
        /// </summary>
        public class KeyMessageFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x0100;
            private const int WM_KEYUP = 0x0101;
            private const int WM_SYSKEYDOWN = 0x0104;
            private const int WM_SYSKEYUP = 0x0105;

            /// <summary>
            /// Keyed by the virtual-key number cast to Keys; entries are never removed, only set to
            /// true or false.
            /// </summary>
            private Dictionary<Keys, bool> m_keyTable = new Dictionary<Keys, bool>();

            public Dictionary<Keys, bool> KeyTable
            {
                get { return m_keyTable; }
                private set { m_keyTable = value; }
            }

            /// <summary>
            /// Reflects only the last message: releasing any key sets it to false even while other
            /// keys are still held.
            /// </summary>
            private bool m_keyPressed;

            public bool IsKeyPressed()
            {
                return m_keyPressed;
            }
            /// <summary>
            /// Keys never seen since the filter was registered report false.
            /// </summary>
            public bool IsKeyPressed(Keys k)
            {
                bool keyPressed = false;
                if (KeyTable.TryGetValue(k, out keyPressed))
                {
                    return keyPressed;
                }
                return false;
            }
            #region IMessageFilter Members

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                {
                    KeyTable[(Keys)(int)m.WParam] = true;
                    m_keyPressed = true;
                }
                if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                {
                    KeyTable[(Keys)(int)m.WParam] = false;
                    m_keyPressed = false;
                }

                // Returning false lets every message continue to normal processing, so
                // ProcessCmdKey still receives the keys.
                return false;
            }

            #endregion
        }
    }// end of Form
}
