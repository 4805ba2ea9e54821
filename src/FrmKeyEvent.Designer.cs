namespace KeyEvent
{
    partial class FrmKeyEvent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKeyEvent));
            this.PnlBackground = new System.Windows.Forms.Panel();
            this.EdtKeysValue = new System.Windows.Forms.TextBox();
            this.LblKeysValue = new System.Windows.Forms.Label();
            this.ChkAlt = new System.Windows.Forms.CheckBox();
            this.ChkShift = new System.Windows.Forms.CheckBox();
            this.ChkCtrl = new System.Windows.Forms.CheckBox();
            this.EdtTShortCutValue = new System.Windows.Forms.TextBox();
            this.LblTShortCutValue = new System.Windows.Forms.Label();
            this.EdtVKValue = new System.Windows.Forms.TextBox();
            this.LblVKValue = new System.Windows.Forms.Label();
            this.EdtCharValue = new System.Windows.Forms.TextBox();
            this.LblCharValue = new System.Windows.Forms.Label();
            this.EdtHexValue = new System.Windows.Forms.TextBox();
            this.LblHexValue = new System.Windows.Forms.Label();
            this.EdtValue = new System.Windows.Forms.TextBox();
            this.LblValue = new System.Windows.Forms.Label();
            this.LblPressAnyKey = new System.Windows.Forms.Label();
            this.BtnOK = new System.Windows.Forms.Button();
            this.MenuMain = new System.Windows.Forms.MenuStrip();
            this.MenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenView = new System.Windows.Forms.ToolStripMenuItem();
            this.MenLog = new System.Windows.Forms.ToolStripMenuItem();
            this.MenLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenUsage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.MenReadMe = new System.Windows.Forms.ToolStripMenuItem();
            this.MenCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenHelpLine01 = new System.Windows.Forms.ToolStripSeparator();
            this.MenInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ChkUpdateCtrlKeys = new System.Windows.Forms.CheckBox();
            this.MenOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.PnlBackground.SuspendLayout();
            this.MenuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // PnlBackground
            // 
            this.PnlBackground.BackColor = System.Drawing.Color.White;
            this.PnlBackground.Controls.Add(this.EdtKeysValue);
            this.PnlBackground.Controls.Add(this.LblKeysValue);
            this.PnlBackground.Controls.Add(this.ChkAlt);
            this.PnlBackground.Controls.Add(this.ChkShift);
            this.PnlBackground.Controls.Add(this.ChkCtrl);
            this.PnlBackground.Controls.Add(this.EdtTShortCutValue);
            this.PnlBackground.Controls.Add(this.LblTShortCutValue);
            this.PnlBackground.Controls.Add(this.EdtVKValue);
            this.PnlBackground.Controls.Add(this.LblVKValue);
            this.PnlBackground.Controls.Add(this.EdtCharValue);
            this.PnlBackground.Controls.Add(this.LblCharValue);
            this.PnlBackground.Controls.Add(this.EdtHexValue);
            this.PnlBackground.Controls.Add(this.LblHexValue);
            this.PnlBackground.Controls.Add(this.EdtValue);
            this.PnlBackground.Controls.Add(this.LblValue);
            this.PnlBackground.Controls.Add(this.LblPressAnyKey);
            this.PnlBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlBackground.Location = new System.Drawing.Point(0, 25);
            this.PnlBackground.Name = "PnlBackground";
            this.PnlBackground.Size = new System.Drawing.Size(460, 260);
            this.PnlBackground.TabIndex = 0;
            // 
            // EdtKeysValue
            // 
            this.EdtKeysValue.Location = new System.Drawing.Point(180, 196);
            this.EdtKeysValue.Name = "EdtKeysValue";
            this.EdtKeysValue.ReadOnly = true;
            this.EdtKeysValue.Size = new System.Drawing.Size(164, 21);
            this.EdtKeysValue.TabIndex = 12;
            // 
            // LblKeysValue
            // 
            this.LblKeysValue.AutoSize = true;
            this.LblKeysValue.Location = new System.Drawing.Point(12, 199);
            this.LblKeysValue.Name = "LblKeysValue";
            this.LblKeysValue.Size = new System.Drawing.Size(75, 15);
            this.LblKeysValue.TabIndex = 11;
            this.LblKeysValue.Text = "Value (Keys)";
            // 
            // ChkAlt
            // 
            this.ChkAlt.AutoSize = true;
            this.ChkAlt.Location = new System.Drawing.Point(278, 231);
            this.ChkAlt.Name = "ChkAlt";
            this.ChkAlt.Size = new System.Drawing.Size(39, 19);
            this.ChkAlt.TabIndex = 13;
            this.ChkAlt.Text = "Alt";
            this.ChkAlt.UseVisualStyleBackColor = true;
            // 
            // ChkShift
            // 
            this.ChkShift.AutoSize = true;
            this.ChkShift.Location = new System.Drawing.Point(145, 231);
            this.ChkShift.Name = "ChkShift";
            this.ChkShift.Size = new System.Drawing.Size(50, 19);
            this.ChkShift.TabIndex = 12;
            this.ChkShift.Text = "Shift";
            this.ChkShift.UseVisualStyleBackColor = true;
            // 
            // ChkCtrl
            // 
            this.ChkCtrl.AutoSize = true;
            this.ChkCtrl.Location = new System.Drawing.Point(15, 231);
            this.ChkCtrl.Name = "ChkCtrl";
            this.ChkCtrl.Size = new System.Drawing.Size(44, 19);
            this.ChkCtrl.TabIndex = 11;
            this.ChkCtrl.Text = "Ctrl";
            this.ChkCtrl.UseVisualStyleBackColor = true;
            // 
            // EdtTShortCutValue
            // 
            this.EdtTShortCutValue.Location = new System.Drawing.Point(180, 166);
            this.EdtTShortCutValue.Name = "EdtTShortCutValue";
            this.EdtTShortCutValue.ReadOnly = true;
            this.EdtTShortCutValue.Size = new System.Drawing.Size(164, 21);
            this.EdtTShortCutValue.TabIndex = 10;
            // 
            // LblTShortCutValue
            // 
            this.LblTShortCutValue.AutoSize = true;
            this.LblTShortCutValue.Location = new System.Drawing.Point(12, 169);
            this.LblTShortCutValue.Name = "LblTShortCutValue";
            this.LblTShortCutValue.Size = new System.Drawing.Size(103, 15);
            this.LblTShortCutValue.TabIndex = 9;
            this.LblTShortCutValue.Text = "Value (TShortCut)";
            // 
            // EdtVKValue
            // 
            this.EdtVKValue.Location = new System.Drawing.Point(180, 137);
            this.EdtVKValue.Name = "EdtVKValue";
            this.EdtVKValue.ReadOnly = true;
            this.EdtVKValue.Size = new System.Drawing.Size(164, 21);
            this.EdtVKValue.TabIndex = 8;
            // 
            // LblVKValue
            // 
            this.LblVKValue.AutoSize = true;
            this.LblVKValue.Location = new System.Drawing.Point(12, 140);
            this.LblVKValue.Name = "LblVKValue";
            this.LblVKValue.Size = new System.Drawing.Size(64, 15);
            this.LblVKValue.TabIndex = 7;
            this.LblVKValue.Text = "Value (VK)";
            // 
            // EdtCharValue
            // 
            this.EdtCharValue.Location = new System.Drawing.Point(180, 108);
            this.EdtCharValue.Name = "EdtCharValue";
            this.EdtCharValue.ReadOnly = true;
            this.EdtCharValue.Size = new System.Drawing.Size(164, 21);
            this.EdtCharValue.TabIndex = 6;
            // 
            // LblCharValue
            // 
            this.LblCharValue.AutoSize = true;
            this.LblCharValue.Location = new System.Drawing.Point(12, 111);
            this.LblCharValue.Name = "LblCharValue";
            this.LblCharValue.Size = new System.Drawing.Size(82, 15);
            this.LblCharValue.TabIndex = 5;
            this.LblCharValue.Text = "Value (CHAR)";
            // 
            // EdtHexValue
            // 
            this.EdtHexValue.Location = new System.Drawing.Point(180, 78);
            this.EdtHexValue.Name = "EdtHexValue";
            this.EdtHexValue.ReadOnly = true;
            this.EdtHexValue.Size = new System.Drawing.Size(164, 21);
            this.EdtHexValue.TabIndex = 4;
            // 
            // LblHexValue
            // 
            this.LblHexValue.AutoSize = true;
            this.LblHexValue.Location = new System.Drawing.Point(12, 81);
            this.LblHexValue.Name = "LblHexValue";
            this.LblHexValue.Size = new System.Drawing.Size(74, 15);
            this.LblHexValue.TabIndex = 3;
            this.LblHexValue.Text = "Value (HEX)";
            // 
            // EdtValue
            // 
            this.EdtValue.Location = new System.Drawing.Point(180, 49);
            this.EdtValue.Name = "EdtValue";
            this.EdtValue.ReadOnly = true;
            this.EdtValue.Size = new System.Drawing.Size(164, 21);
            this.EdtValue.TabIndex = 2;
            // 
            // LblValue
            // 
            this.LblValue.AutoSize = true;
            this.LblValue.Location = new System.Drawing.Point(12, 52);
            this.LblValue.Name = "LblValue";
            this.LblValue.Size = new System.Drawing.Size(38, 15);
            this.LblValue.TabIndex = 1;
            this.LblValue.Text = "Value";
            // 
            // LblPressAnyKey
            // 
            this.LblPressAnyKey.AutoSize = true;
            this.LblPressAnyKey.Location = new System.Drawing.Point(12, 15);
            this.LblPressAnyKey.Name = "LblPressAnyKey";
            this.LblPressAnyKey.Size = new System.Drawing.Size(190, 15);
            this.LblPressAnyKey.TabIndex = 0;
            this.LblPressAnyKey.Text = "Press any key to retrieve its values";
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(180, 315);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(110, 25);
            this.BtnOK.TabIndex = 1;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.MenQuit_Click);
            // 
            // MenuMain
            // 
            this.MenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenFile,
            this.MenView,
            this.MenHelp});
            this.MenuMain.Location = new System.Drawing.Point(0, 0);
            this.MenuMain.Name = "MenuMain";
            this.MenuMain.Size = new System.Drawing.Size(460, 25);
            this.MenuMain.TabIndex = 2;
            this.MenuMain.Text = "menuStrip1";
            // 
            // MenFile
            // 
            this.MenFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenQuit});
            this.MenFile.Name = "MenFile";
            this.MenFile.Size = new System.Drawing.Size(39, 21);
            this.MenFile.Text = "File";
            // 
            // MenQuit
            // 
            this.MenQuit.Name = "MenQuit";
            this.MenQuit.Size = new System.Drawing.Size(100, 22);
            this.MenQuit.Text = "Quit";
            this.MenQuit.Click += new System.EventHandler(this.MenQuit_Click);
            // 
            // MenView
            // 
            this.MenView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenLog,
            this.MenOptions,
            this.MenLanguage});
            this.MenView.Name = "MenView";
            this.MenView.Size = new System.Drawing.Size(47, 21);
            this.MenView.Text = "View";
            // 
            // MenLog
            // 
            this.MenLog.Name = "MenLog";
            this.MenLog.Size = new System.Drawing.Size(152, 22);
            this.MenLog.Text = "Log";
            this.MenLog.Click += new System.EventHandler(this.MenLog_Click);
            // 
            // MenLanguage
            // 
            this.MenLanguage.Name = "MenLanguage";
            this.MenLanguage.Size = new System.Drawing.Size(152, 22);
            this.MenLanguage.Text = "Language";
            this.MenLanguage.Click += new System.EventHandler(this.MenLanguage_Click);
            // 
            // MenHelp
            // 
            this.MenHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenUsage,
            this.MenLicense,
            this.MenReadMe,
            this.MenCheckUpdate,
            this.MenHelpLine01,
            this.MenInfo});
            this.MenHelp.Name = "MenHelp";
            this.MenHelp.Size = new System.Drawing.Size(26, 21);
            this.MenHelp.Text = "?";
            // 
            // MenUsage
            // 
            this.MenUsage.Name = "MenUsage";
            this.MenUsage.Size = new System.Drawing.Size(176, 22);
            this.MenUsage.Text = "Manual";
            this.MenUsage.Click += new System.EventHandler(this.MenUsage_Click);
            // 
            // MenLicense
            // 
            this.MenLicense.Name = "MenLicense";
            this.MenLicense.Size = new System.Drawing.Size(176, 22);
            this.MenLicense.Text = "License";
            this.MenLicense.Click += new System.EventHandler(this.MenLicense_Click);
            // 
            // MenReadMe
            // 
            this.MenReadMe.Name = "MenReadMe";
            this.MenReadMe.Size = new System.Drawing.Size(176, 22);
            this.MenReadMe.Text = "Changes";
            this.MenReadMe.Click += new System.EventHandler(this.MenReadMe_Click);
            // 
            // MenCheckUpdate
            // 
            this.MenCheckUpdate.Name = "MenCheckUpdate";
            this.MenCheckUpdate.Size = new System.Drawing.Size(176, 22);
            this.MenCheckUpdate.Text = "Check for update";
            this.MenCheckUpdate.Click += new System.EventHandler(this.MenCheckUpdate_Click);
            // 
            // MenHelpLine01
            // 
            this.MenHelpLine01.Name = "MenHelpLine01";
            this.MenHelpLine01.Size = new System.Drawing.Size(173, 6);
            // 
            // MenInfo
            // 
            this.MenInfo.Name = "MenInfo";
            this.MenInfo.Size = new System.Drawing.Size(176, 22);
            this.MenInfo.Text = "Info";
            this.MenInfo.Click += new System.EventHandler(this.MenInfo_Click);
            // 
            // ChkUpdateCtrlKeys
            // 
            this.ChkUpdateCtrlKeys.AutoSize = true;
            this.ChkUpdateCtrlKeys.Location = new System.Drawing.Point(15, 291);
            this.ChkUpdateCtrlKeys.Name = "ChkUpdateCtrlKeys";
            this.ChkUpdateCtrlKeys.Size = new System.Drawing.Size(114, 19);
            this.ChkUpdateCtrlKeys.TabIndex = 2;
            this.ChkUpdateCtrlKeys.Text = "Update Ctrl keys";
            this.ChkUpdateCtrlKeys.UseVisualStyleBackColor = true;
            // 
            // MenOptions
            // 
            this.MenOptions.Name = "MenOptions";
            this.MenOptions.Size = new System.Drawing.Size(152, 22);
            this.MenOptions.Text = "Options";
            this.MenOptions.Click += new System.EventHandler(this.MenOptions_Click);
            // 
            // FrmKeyEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(460, 345);
            this.Controls.Add(this.ChkUpdateCtrlKeys);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.PnlBackground);
            this.Controls.Add(this.MenuMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.MenuMain;
            this.MaximizeBox = false;
            this.Name = "FrmKeyEvent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Alternate KeyEvent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKeyEvent_FormClosing);
            this.PnlBackground.ResumeLayout(false);
            this.PnlBackground.PerformLayout();
            this.MenuMain.ResumeLayout(false);
            this.MenuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel PnlBackground;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.MenuStrip MenuMain;
        private System.Windows.Forms.ToolStripMenuItem MenFile;
        private System.Windows.Forms.ToolStripMenuItem MenQuit;
        private System.Windows.Forms.ToolStripMenuItem MenView;
        private System.Windows.Forms.ToolStripMenuItem MenLog;
        private System.Windows.Forms.ToolStripMenuItem MenHelp;
        private System.Windows.Forms.ToolStripMenuItem MenUsage;
        private System.Windows.Forms.ToolStripMenuItem MenLicense;
        private System.Windows.Forms.ToolStripMenuItem MenReadMe;
        private System.Windows.Forms.ToolStripMenuItem MenCheckUpdate;
        private System.Windows.Forms.ToolStripSeparator MenHelpLine01;
        private System.Windows.Forms.ToolStripMenuItem MenInfo;
        private System.Windows.Forms.TextBox EdtValue;
        private System.Windows.Forms.Label LblValue;
        private System.Windows.Forms.Label LblPressAnyKey;
        private System.Windows.Forms.TextBox EdtHexValue;
        private System.Windows.Forms.Label LblHexValue;
        private System.Windows.Forms.TextBox EdtTShortCutValue;
        private System.Windows.Forms.Label LblTShortCutValue;
        private System.Windows.Forms.TextBox EdtVKValue;
        private System.Windows.Forms.Label LblVKValue;
        private System.Windows.Forms.TextBox EdtCharValue;
        private System.Windows.Forms.Label LblCharValue;
        private System.Windows.Forms.CheckBox ChkAlt;
        private System.Windows.Forms.CheckBox ChkShift;
        private System.Windows.Forms.CheckBox ChkCtrl;
        private System.Windows.Forms.CheckBox ChkUpdateCtrlKeys;
        private System.Windows.Forms.ToolStripMenuItem MenLanguage;
        private System.Windows.Forms.TextBox EdtKeysValue;
        private System.Windows.Forms.Label LblKeysValue;
        private System.Windows.Forms.ToolStripMenuItem MenOptions;
    }
}
