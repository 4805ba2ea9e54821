/*
 * Shows the log and font settings from the shared ClassOptions and writes them back only in
 * StoreOptions. The constructor keeps the designer font before applying the font passed in, fills
 * the charset list from the encodings .NET knows and the font list from the installed families,
 * then copies each option into its control. The three radio buttons stand for two flags: built-in
 * font, system font when neither flag is set, or a named font at a given size. StoreOptions maps
 * the buttons back onto the flags, picks the matching Font and shares it through m_tFont.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace KeyEvent
{
	/// <summary>
	/// Edits the log switch, the log separator, the charset of log files and the font. Nothing
	/// reaches the options until StoreOptions.
	/// </summary>
	public class FrmOptions : System.Windows.Forms.Form
	{
		private ClassInit m_tLanguage;
		private ClassOptions m_tOptions;
		// The designer font, which the main window shares; "built-in font" stands for it.
		private Font m_tBuildInFont;
		private System.Windows.Forms.CheckBox ChkEnableLog;
		private System.Windows.Forms.Label LblLogSeparator;
		private System.Windows.Forms.TextBox EdtLogSeparator;
		private System.Windows.Forms.Label LblCharset;
		private System.Windows.Forms.ComboBox CmbCharset;
		private System.Windows.Forms.GroupBox GrpFont;
		private System.Windows.Forms.RadioButton RadBuildInFont;
		private System.Windows.Forms.RadioButton RadSystemFont;
		private System.Windows.Forms.RadioButton RadUserFont;
		private System.Windows.Forms.ComboBox CmbFontName;
		private System.Windows.Forms.Label LblFontSize;
		private System.Windows.Forms.NumericUpDown NumFontSize;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;

		public FrmOptions(System.Drawing.Font tFont, ClassInit tLanguage, ref ClassOptions tOptions)
		{
			InitializeComponent();

			m_tLanguage = tLanguage;
			m_tOptions = tOptions;
			// Taken before this.Font is replaced below, since after that the designer font is no
			// longer held anywhere else.
			m_tBuildInFont = this.Font;

			this.Font = tFont;

			// Names as .NET reports them, such as "utf-8"; the combo keeps the default DropDown
			// style, so a name not in the list can still be typed.
			foreach (EncodingInfo tEncoding in Encoding.GetEncodings())
			{
				CmbCharset.Items.Add(tEncoding.Name);
			}
			foreach (FontFamily tFamily in FontFamily.Families)
			{
				CmbFontName.Items.Add(tFamily.Name);
			}

			ChkEnableLog.Checked = m_tOptions.m_bEnableLog;
			EdtLogSeparator.Text = m_tOptions.m_sLogSeparator;
			// An empty m_sCharset leaves the box empty, which stands for the default charset.
			CmbCharset.Text = m_tOptions.m_sCharset;
			RadBuildInFont.Checked = m_tOptions.m_bUseBuildInFont;
			// Exactly one button ends up checked: a set m_bUseBuildInFont selects the built-in
			// font whatever m_bUseFontSettings holds.
			RadSystemFont.Checked = !m_tOptions.m_bUseBuildInFont && !m_tOptions.m_bUseFontSettings;
			RadUserFont.Checked = !m_tOptions.m_bUseBuildInFont && m_tOptions.m_bUseFontSettings;
			CmbFontName.Text = m_tOptions.m_sFontName;
			// The designer limits the value to 6 through 72, so a stored size outside that range
			// makes this setter throw.
			NumFontSize.Value = (decimal)m_tOptions.m_fFontSize;

			SetLanguage();
		}

		/// <summary>
		/// Writes the choices into the options and sets this dialog's Font to the font they select,
		/// as DialogInit chooses it at start.
		/// </summary>
		public void StoreOptions()
		{
			m_tOptions.m_bEnableLog = ChkEnableLog.Checked;
			m_tOptions.m_sLogSeparator = EdtLogSeparator.Text;
			m_tOptions.m_sCharset = CmbCharset.Text;
			m_tOptions.m_bUseBuildInFont = RadBuildInFont.Checked;
			// The system font button needs no field of its own: it is stored as both flags false.
			m_tOptions.m_bUseFontSettings = RadUserFont.Checked;
			m_tOptions.m_sFontName = CmbFontName.Text;
			m_tOptions.m_fFontSize = (float)NumFontSize.Value;

			if (m_tOptions.m_bUseBuildInFont)
			{
				this.Font = m_tBuildInFont;
			}
			else if (!m_tOptions.m_bUseFontSettings)
			{
				this.Font = SystemFonts.IconTitleFont;
			}
			else
			{
				// The size is taken in points, the Font constructor's default unit.
				this.Font = new Font(m_tOptions.m_sFontName, m_tOptions.m_fFontSize);
			}
			// m_tFont then holds the same Font object as this dialog.
			m_tOptions.m_tFont = this.Font;
		}

		private void SetLanguage()
		{
			this.Text = m_tLanguage.EntryGetString("FrmOptions.Caption", "Options");

			ChkEnableLog.Text = m_tLanguage.EntryGetString("FrmOptions.ChkEnableLog", "Log keys");
			LblLogSeparator.Text = m_tLanguage.EntryGetString("FrmOptions.LblLogSeparator", "Log separator");
			LblCharset.Text = m_tLanguage.EntryGetString("FrmOptions.LblCharset", "Charset of log files");
			GrpFont.Text = m_tLanguage.EntryGetString("FrmOptions.GrpFont", "Font");
			RadBuildInFont.Text = m_tLanguage.EntryGetString("FrmOptions.RadBuildInFont", "Built-in font");
			RadSystemFont.Text = m_tLanguage.EntryGetString("FrmOptions.RadSystemFont", "System font");
			RadUserFont.Text = m_tLanguage.EntryGetString("FrmOptions.RadUserFont", "Font");
			LblFontSize.Text = m_tLanguage.EntryGetString("FrmOptions.LblFontSize", "Size");

			BtnOK.Text = m_tLanguage.EntryGetString("FrmOptions.BtnOK", "OK");
			BtnCancel.Text = m_tLanguage.EntryGetString("FrmOptions.BtnCancel", "Cancel");
		}

		private void InitializeComponent()
		{
			this.ChkEnableLog = new System.Windows.Forms.CheckBox();
			this.LblLogSeparator = new System.Windows.Forms.Label();
			this.EdtLogSeparator = new System.Windows.Forms.TextBox();
			this.LblCharset = new System.Windows.Forms.Label();
			this.CmbCharset = new System.Windows.Forms.ComboBox();
			this.GrpFont = new System.Windows.Forms.GroupBox();
			this.RadBuildInFont = new System.Windows.Forms.RadioButton();
			this.RadSystemFont = new System.Windows.Forms.RadioButton();
			this.RadUserFont = new System.Windows.Forms.RadioButton();
			this.CmbFontName = new System.Windows.Forms.ComboBox();
			this.LblFontSize = new System.Windows.Forms.Label();
			this.NumFontSize = new System.Windows.Forms.NumericUpDown();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.GrpFont.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumFontSize)).BeginInit();
			this.SuspendLayout();
			// 
			// ChkEnableLog
			// 
			this.ChkEnableLog.AutoSize = true;
			this.ChkEnableLog.Location = new System.Drawing.Point(12, 12);
			this.ChkEnableLog.Name = "ChkEnableLog";
			this.ChkEnableLog.TabIndex = 0;
			this.ChkEnableLog.Text = "Log keys";
			this.ChkEnableLog.UseVisualStyleBackColor = true;
			// 
			// LblLogSeparator
			// 
			this.LblLogSeparator.AutoSize = true;
			this.LblLogSeparator.Location = new System.Drawing.Point(12, 45);
			this.LblLogSeparator.Name = "LblLogSeparator";
			this.LblLogSeparator.TabIndex = 1;
			this.LblLogSeparator.Text = "Log separator";
			// 
			// EdtLogSeparator
			// 
			this.EdtLogSeparator.Location = new System.Drawing.Point(230, 42);
			this.EdtLogSeparator.Name = "EdtLogSeparator";
			this.EdtLogSeparator.Size = new System.Drawing.Size(158, 21);
			this.EdtLogSeparator.TabIndex = 2;
			// 
			// LblCharset
			// 
			this.LblCharset.AutoSize = true;
			this.LblCharset.Location = new System.Drawing.Point(12, 75);
			this.LblCharset.Name = "LblCharset";
			this.LblCharset.TabIndex = 3;
			this.LblCharset.Text = "Charset of log files";
			// 
			// CmbCharset
			// 
			this.CmbCharset.Location = new System.Drawing.Point(230, 72);
			this.CmbCharset.Name = "CmbCharset";
			this.CmbCharset.Size = new System.Drawing.Size(158, 21);
			this.CmbCharset.TabIndex = 4;
			// 
			// GrpFont
			// 
			this.GrpFont.Controls.Add(this.RadBuildInFont);
			this.GrpFont.Controls.Add(this.RadSystemFont);
			this.GrpFont.Controls.Add(this.RadUserFont);
			this.GrpFont.Controls.Add(this.CmbFontName);
			this.GrpFont.Controls.Add(this.LblFontSize);
			this.GrpFont.Controls.Add(this.NumFontSize);
			this.GrpFont.Location = new System.Drawing.Point(12, 105);
			this.GrpFont.Name = "GrpFont";
			this.GrpFont.Size = new System.Drawing.Size(376, 130);
			this.GrpFont.TabIndex = 5;
			this.GrpFont.TabStop = false;
			this.GrpFont.Text = "Font";
			// 
			// RadBuildInFont
			// 
			this.RadBuildInFont.AutoSize = true;
			this.RadBuildInFont.Location = new System.Drawing.Point(12, 22);
			this.RadBuildInFont.Name = "RadBuildInFont";
			this.RadBuildInFont.TabIndex = 0;
			this.RadBuildInFont.Text = "Built-in font";
			this.RadBuildInFont.UseVisualStyleBackColor = true;
			// 
			// RadSystemFont
			// 
			this.RadSystemFont.AutoSize = true;
			this.RadSystemFont.Location = new System.Drawing.Point(12, 48);
			this.RadSystemFont.Name = "RadSystemFont";
			this.RadSystemFont.TabIndex = 1;
			this.RadSystemFont.Text = "System font";
			this.RadSystemFont.UseVisualStyleBackColor = true;
			// 
			// RadUserFont
			// 
			this.RadUserFont.AutoSize = true;
			this.RadUserFont.Location = new System.Drawing.Point(12, 74);
			this.RadUserFont.Name = "RadUserFont";
			this.RadUserFont.TabIndex = 2;
			this.RadUserFont.Text = "Font";
			this.RadUserFont.UseVisualStyleBackColor = true;
			// 
			// CmbFontName
			// 
			this.CmbFontName.Location = new System.Drawing.Point(160, 72);
			this.CmbFontName.Name = "CmbFontName";
			this.CmbFontName.Size = new System.Drawing.Size(204, 21);
			this.CmbFontName.TabIndex = 3;
			// 
			// LblFontSize
			// 
			this.LblFontSize.AutoSize = true;
			this.LblFontSize.Location = new System.Drawing.Point(160, 103);
			this.LblFontSize.Name = "LblFontSize";
			this.LblFontSize.TabIndex = 4;
			this.LblFontSize.Text = "Size";
			// 
			// NumFontSize
			// 
			this.NumFontSize.DecimalPlaces = 1;
			this.NumFontSize.Location = new System.Drawing.Point(284, 100);
			this.NumFontSize.Minimum = new decimal(new int[] {6, 0, 0, 0});
			this.NumFontSize.Maximum = new decimal(new int[] {72, 0, 0, 0});
			this.NumFontSize.Name = "NumFontSize";
			this.NumFontSize.Size = new System.Drawing.Size(80, 21);
			this.NumFontSize.TabIndex = 5;
			this.NumFontSize.Value = new decimal(new int[] {9, 0, 0, 0});
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.Location = new System.Drawing.Point(84, 248);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(110, 25);
			this.BtnOK.TabIndex = 6;
			this.BtnOK.Text = "OK";
			this.BtnOK.UseVisualStyleBackColor = true;
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(206, 248);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(110, 25);
			this.BtnCancel.TabIndex = 7;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmOptions
			// 
			this.AcceptButton = this.BtnOK;
			this.CancelButton = this.BtnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(400, 285);
			this.Controls.Add(this.ChkEnableLog);
			this.Controls.Add(this.LblLogSeparator);
			this.Controls.Add(this.EdtLogSeparator);
			this.Controls.Add(this.LblCharset);
			this.Controls.Add(this.CmbCharset);
			this.Controls.Add(this.GrpFont);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.GrpFont.ResumeLayout(false);
			this.GrpFont.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumFontSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
