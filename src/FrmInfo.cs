namespace KeyEvent
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using KeyEvent.Properties;

	public class FrmInfo : Form
	{
		private ClassInit m_tLanguage;

		private IContainer components;

		private Panel PnlBackground;

		private PictureBox ImgIcon;

		private PictureBox ImgDorneNia;

		private Button BtnOK;

		private Label LblVersion;

		private Label LblApplication;

		private Label LblComment;

		private Label LblCopyright;

		private LinkLabel LblDorneNia;

		private LinkLabel LblMail;

		private LinkLabel LlbFrench;

		private Label LblFrench;

		private LinkLabel LlbGreek;

		private Label LblGreek;

		private LinkLabel LlbTurkish;

		private Label LblTurkish;

		private LinkLabel LlbArabic;

		private Label LblArabic;

		private LinkLabel LlbHungarian;

		private Label LblHungarian;

		private ContextMenuStrip PopInfo;

		private ToolStripMenuItem PopCopy;

		public FrmInfo(Font tFont, ClassInit tLanguage)
		{
			InitializeComponent();
			m_tLanguage = tLanguage;
			// Each panel control below has its own designer font, so setting the form Font does
			// not reach them.
			Font = tFont;
			foreach (Control control in PnlBackground.Controls)
			{
				// Only the family changes; each control keeps its own size and style, so
				// LblApplication stays bold. BtnOK sits outside the panel and takes the form font.
				control.Font = new Font(tFont.Name, control.Font.Size, control.Font.Style);
			}
			SetLanguage();
			// Replaces the designer placeholder text "LblVersion".
			LblVersion.Text = ClassOptions.KEYEVENT_VERSION;
		}

		private void LblDorneNia_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example");
		}

		private void LblMail_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:info@vendor.example");
		}

		private void LlbFrench_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:translator.fr@mail.example");
		}

		private void LlbTurkish_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:translator.tr@mail.example");
		}

		private void LLbHungarian_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:translator.hu@mail.example");
		}

		private void LlbArabic_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:translator.ar@mail.example");
		}

		private void LlbGreek_DoubleClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("https://www.translator-el.example");
		}

		private void PopCopy_Click(object sender, EventArgs e)
		{
			// SourceControl is the control the menu was opened on. Only link labels carry PopInfo,
			// and the check keeps the cast valid.
			if (PopInfo.SourceControl is LinkLabel)
			{
				Clipboard.SetText(((LinkLabel)PopInfo.SourceControl).Text);
			}
		}

		private void SetLanguage()
		{
			Text = m_tLanguage.EntryGetString("FrmInfo.Caption", "Info");
			PopCopy.Text = m_tLanguage.EntryGetString("FrmInfo.PopCopy", "Copy");
			BtnOK.Text = m_tLanguage.EntryGetString("FrmInfo.BtnOK", "OK");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			PnlBackground = new Panel();
			LlbArabic = new LinkLabel();
			LblArabic = new Label();
			LlbHungarian = new LinkLabel();
			LblHungarian = new Label();
			LlbTurkish = new LinkLabel();
			LblTurkish = new Label();
			LlbGreek = new LinkLabel();
			LblGreek = new Label();
			LlbFrench = new LinkLabel();
			LblFrench = new Label();
			LblMail = new LinkLabel();
			LblDorneNia = new LinkLabel();
			LblComment = new Label();
			LblCopyright = new Label();
			LblVersion = new Label();
			LblApplication = new Label();
			ImgIcon = new PictureBox();
			ImgDorneNia = new PictureBox();
			BtnOK = new Button();
			PopInfo = new ContextMenuStrip(components);
			PopCopy = new ToolStripMenuItem();
			PnlBackground.SuspendLayout();
			((ISupportInitialize)ImgIcon).BeginInit();
			((ISupportInitialize)ImgDorneNia).BeginInit();
			PopInfo.SuspendLayout();
			SuspendLayout();
			PnlBackground.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			PnlBackground.BackColor = Color.White;
			PnlBackground.Controls.Add(LlbArabic);
			PnlBackground.Controls.Add(LblArabic);
			PnlBackground.Controls.Add(LlbHungarian);
			PnlBackground.Controls.Add(LblHungarian);
			PnlBackground.Controls.Add(LlbTurkish);
			PnlBackground.Controls.Add(LblTurkish);
			PnlBackground.Controls.Add(LlbGreek);
			PnlBackground.Controls.Add(LblGreek);
			PnlBackground.Controls.Add(LlbFrench);
			PnlBackground.Controls.Add(LblFrench);
			PnlBackground.Controls.Add(LblMail);
			PnlBackground.Controls.Add(LblDorneNia);
			PnlBackground.Controls.Add(LblComment);
			PnlBackground.Controls.Add(LblCopyright);
			PnlBackground.Controls.Add(LblVersion);
			PnlBackground.Controls.Add(LblApplication);
			PnlBackground.Controls.Add(ImgIcon);
			PnlBackground.Controls.Add(ImgDorneNia);
			PnlBackground.Location = new System.Drawing.Point(0, 0);
			PnlBackground.Name = "PnlBackground";
			PnlBackground.Size = new System.Drawing.Size(614, 292);
			PnlBackground.TabIndex = 2;
			LlbArabic.AutoSize = true;
			LlbArabic.ContextMenuStrip = PopInfo;
			LlbArabic.Font = new Font("Microsoft Sans Serif", 9f);
			LlbArabic.Location = new System.Drawing.Point(292, 184);
			LlbArabic.Name = "LlbArabic";
			LlbArabic.Size = new System.Drawing.Size(213, 15);
			LlbArabic.TabIndex = 10;
			LlbArabic.TabStop = true;
			LlbArabic.Text = "Translator AR (translator.ar@mail.example)";
			LlbArabic.DoubleClick += LlbArabic_DoubleClick;
			LblArabic.AutoSize = true;
			LblArabic.Font = new Font("Microsoft Sans Serif", 9f);
			LblArabic.Location = new System.Drawing.Point(198, 184);
			LblArabic.Name = "LblArabic";
			LblArabic.Size = new System.Drawing.Size(59, 15);
			LblArabic.TabIndex = 9;
			LblArabic.Text = "Arabic by:";
			LlbHungarian.AutoSize = true;
			LlbHungarian.ContextMenuStrip = PopInfo;
			LlbHungarian.Font = new Font("Microsoft Sans Serif", 9f);
			LlbHungarian.Location = new System.Drawing.Point(292, 259);
			LlbHungarian.Name = "LlbHungarian";
			LlbHungarian.Size = new System.Drawing.Size(181, 15);
			LlbHungarian.TabIndex = 16;
			LlbHungarian.TabStop = true;
			LlbHungarian.Text = "Translator HU (translator.hu@mail.example)";
			LlbHungarian.DoubleClick += LLbHungarian_DoubleClick;
			LblHungarian.AutoSize = true;
			LblHungarian.Font = new Font("Microsoft Sans Serif", 9f);
			LblHungarian.Location = new System.Drawing.Point(198, 259);
			LblHungarian.Name = "LblHungarian";
			LblHungarian.Size = new System.Drawing.Size(83, 15);
			LblHungarian.TabIndex = 15;
			LblHungarian.Text = "Hungarian by:";
			LlbTurkish.AutoSize = true;
			LlbTurkish.ContextMenuStrip = PopInfo;
			LlbTurkish.Font = new Font("Microsoft Sans Serif", 9f);
			LlbTurkish.Location = new System.Drawing.Point(292, 234);
			LlbTurkish.Name = "LlbTurkish";
			LlbTurkish.Size = new System.Drawing.Size(223, 15);
			LlbTurkish.TabIndex = 14;
			LlbTurkish.TabStop = true;
			LlbTurkish.Text = "Translator TR (translator.tr@mail.example)";
			LlbTurkish.DoubleClick += LlbTurkish_DoubleClick;
			LblTurkish.AutoSize = true;
			LblTurkish.Font = new Font("Microsoft Sans Serif", 9f);
			LblTurkish.Location = new System.Drawing.Point(198, 234);
			LblTurkish.Name = "LblTurkish";
			LblTurkish.Size = new System.Drawing.Size(65, 15);
			LblTurkish.TabIndex = 13;
			LblTurkish.Text = "Turkish by:";
			LlbGreek.AutoSize = true;
			LlbGreek.ContextMenuStrip = PopInfo;
			LlbGreek.Font = new Font("Microsoft Sans Serif", 9f);
			LlbGreek.Location = new System.Drawing.Point(292, 209);
			LlbGreek.Name = "LlbGreek";
			LlbGreek.Size = new System.Drawing.Size(181, 15);
			LlbGreek.TabIndex = 12;
			LlbGreek.TabStop = true;
			LlbGreek.Text = "Translator EL (https://www.translator-el.example)";
			LlbGreek.DoubleClick += LlbGreek_DoubleClick;
			LblGreek.AutoSize = true;
			LblGreek.Font = new Font("Microsoft Sans Serif", 9f);
			LblGreek.Location = new System.Drawing.Point(198, 209);
			LblGreek.Name = "LblGreek";
			LblGreek.Size = new System.Drawing.Size(58, 15);
			LblGreek.TabIndex = 11;
			LblGreek.Text = "Greek by:";
			LlbFrench.AutoSize = true;
			LlbFrench.ContextMenuStrip = PopInfo;
			LlbFrench.Font = new Font("Microsoft Sans Serif", 9f);
			LlbFrench.Location = new System.Drawing.Point(292, 159);
			LlbFrench.Name = "LlbFrench";
			LlbFrench.Size = new System.Drawing.Size(146, 15);
			LlbFrench.TabIndex = 8;
			LlbFrench.TabStop = true;
			LlbFrench.Text = "Translator FR (translator.fr@mail.example)";
			LlbFrench.DoubleClick += LlbFrench_DoubleClick;
			LblFrench.AutoSize = true;
			LblFrench.Font = new Font("Microsoft Sans Serif", 9f);
			LblFrench.Location = new System.Drawing.Point(198, 159);
			LblFrench.Name = "LblFrench";
			LblFrench.Size = new System.Drawing.Size(63, 15);
			LblFrench.TabIndex = 7;
			LblFrench.Text = "French by:";
			LblMail.AutoSize = true;
			LblMail.ContextMenuStrip = PopInfo;
			LblMail.Font = new Font("Microsoft Sans Serif", 9f);
			LblMail.Location = new System.Drawing.Point(3, 182);
			LblMail.Name = "LblMail";
			LblMail.Size = new System.Drawing.Size(144, 15);
			LblMail.TabIndex = 6;
			LblMail.TabStop = true;
			LblMail.Text = "info@vendor.example";
			LblMail.DoubleClick += LblMail_DoubleClick;
			LblDorneNia.AutoSize = true;
			LblDorneNia.ContextMenuStrip = PopInfo;
			LblDorneNia.Font = new Font("Microsoft Sans Serif", 9f);
			LblDorneNia.Location = new System.Drawing.Point(3, 159);
			LblDorneNia.Name = "LblDorneNia";
			LblDorneNia.Size = new System.Drawing.Size(142, 15);
			LblDorneNia.TabIndex = 5;
			LblDorneNia.TabStop = true;
			LblDorneNia.Text = "www.vendor.example";
			LblDorneNia.DoubleClick += LblDorneNia_DoubleClick;
			LblComment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			LblComment.Font = new Font("Microsoft Sans Serif", 9f);
			LblComment.ForeColor = Color.DimGray;
			LblComment.Location = new System.Drawing.Point(198, 93);
			LblComment.Name = "LblComment";
			LblComment.Size = new System.Drawing.Size(413, 54);
			LblComment.TabIndex = 4;
			LblComment.Text = "Vendor KeyEvent is member of the Vendor Suite family. This program is freeware.";
			LblCopyright.AutoSize = true;
			LblCopyright.Font = new Font("Microsoft Sans Serif", 9f);
			LblCopyright.Location = new System.Drawing.Point(198, 73);
			LblCopyright.Name = "LblCopyright";
			LblCopyright.Size = new System.Drawing.Size(172, 15);
			LblCopyright.TabIndex = 3;
			LblCopyright.Text = "Copyright 2019 by Sample Author";
			LblVersion.AutoSize = true;
			LblVersion.Font = new Font("Microsoft Sans Serif", 9f);
			LblVersion.Location = new System.Drawing.Point(198, 49);
			LblVersion.Name = "LblVersion";
			LblVersion.Size = new System.Drawing.Size(65, 15);
			LblVersion.TabIndex = 2;
			LblVersion.Text = "LblVersion";
			LblApplication.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);
			LblApplication.Location = new System.Drawing.Point(198, 8);
			LblApplication.Name = "LblApplication";
			LblApplication.Size = new System.Drawing.Size(404, 32);
			LblApplication.TabIndex = 1;
			LblApplication.Text = "Vendor KeyEvent";
			ImgIcon.Image = Resources.KeyEvent;
			ImgIcon.Location = new System.Drawing.Point(6, 8);
			ImgIcon.Name = "ImgIcon";
			ImgIcon.Size = new System.Drawing.Size(32, 32);
			ImgIcon.SizeMode = PictureBoxSizeMode.StretchImage;
			ImgIcon.TabIndex = 3;
			ImgIcon.TabStop = false;
			ImgDorneNia.Image = Resources.DorneNia2k16;
			ImgDorneNia.Location = new System.Drawing.Point(6, 49);
			ImgDorneNia.Name = "ImgDorneNia";
			ImgDorneNia.Size = new System.Drawing.Size(160, 99);
			ImgDorneNia.SizeMode = PictureBoxSizeMode.StretchImage;
			ImgDorneNia.TabIndex = 2;
			ImgDorneNia.TabStop = false;
			BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			BtnOK.DialogResult = DialogResult.OK;
			BtnOK.Location = new System.Drawing.Point(252, 299);
			BtnOK.Name = "BtnOK";
			BtnOK.Size = new System.Drawing.Size(110, 25);
			BtnOK.TabIndex = 1;
			BtnOK.Text = "OK";
			BtnOK.UseVisualStyleBackColor = true;
			PopInfo.Items.AddRange(new ToolStripItem[]
			{
				PopCopy
			});
			PopInfo.Name = "PopInfo";
			PopInfo.Size = new System.Drawing.Size(107, 26);
			PopCopy.Name = "PopCopy";
			PopCopy.Size = new System.Drawing.Size(152, 22);
			PopCopy.Text = "Copy";
			PopCopy.Click += PopCopy_Click;
			AcceptButton = BtnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new System.Drawing.Size(614, 329);
			Controls.Add(BtnOK);
			Controls.Add(PnlBackground);
			Font = new Font("Microsoft Sans Serif", 9f);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmInfo";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Info";
			PnlBackground.ResumeLayout(false);
			PnlBackground.PerformLayout();
			((ISupportInitialize)ImgIcon).EndInit();
			((ISupportInitialize)ImgDorneNia).EndInit();
			PopInfo.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
