using System;
using System.Windows.Forms;
using System.Drawing;


namespace DanaToAmoozyar2
{
    public partial class IFrmP0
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.pnlSettingsBorder = new System.Windows.Forms.Panel();
            this.lnkSettings = new System.Windows.Forms.LinkLabel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblImagesNote = new System.Windows.Forms.Label();
            this.lblUpgradeNote = new System.Windows.Forms.Label();
            this.lblGradeWarning = new System.Windows.Forms.Label();
            this.pnlSettings.SuspendLayout();
            this.pnlSettingsBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Enabled = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(350, 13);
            this.lblTitle.Size = new System.Drawing.Size(212, 18);
            this.lblTitle.Text = "ارتباط با نسخه پیشین";
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(135, 42);
            this.lblDesc.Size = new System.Drawing.Size(426, 29);
            this.lblDesc.Text = "لطفا اطلاعات ارتباط با پایگاه داده نسخه پیشین را وارد نمایید";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(0, 84);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblInfo.Size = new System.Drawing.Size(552, 26);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "دستیار نصب آموزیار ۲ برای استفاده از داستان شما نیاز به اجرای دستیار تبدیل اطلاعا" +
                "ت برای نقل اطلاعات خود به دوره آموزیار دارید";
            // 
            // splitterLeft
            // 
            this.splitterLeft.Location = new System.Drawing.Point(0, 0);
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.Size = new System.Drawing.Size(3, 430);
            this.splitterLeft.TabIndex = 9;
            this.splitterLeft.TabStop = false;
            // 
            // pnlSettings
            // 
            this.pnlSettings.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSettings.Controls.Add(this.txtDatabase);
            this.pnlSettings.Controls.Add(this.lblDatabase);
            this.pnlSettings.Controls.Add(this.txtPassword);
            this.pnlSettings.Controls.Add(this.txtUsername);
            this.pnlSettings.Controls.Add(this.txtServer);
            this.pnlSettings.Controls.Add(this.lblPassword);
            this.pnlSettings.Controls.Add(this.lblUsername);
            this.pnlSettings.Controls.Add(this.lblServer);
            this.pnlSettings.Location = new System.Drawing.Point(1, 1);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(183, 108);
            this.pnlSettings.TabIndex = 10;
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(99, 81);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(79, 21);
            this.txtDatabase.TabIndex = 7;
            this.txtDatabase.Text = "Amoozyar_2";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(7, 84);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(81, 13);
            this.lblDatabase.TabIndex = 6;
            this.lblDatabase.Text = "نام پایگاه داده:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(99, 56);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(79, 21);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.Text = Properties.Settings.Default.DefaultPassword;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(99, 31);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(79, 21);
            this.txtUsername.TabIndex = 4;
            this.txtUsername.Text = "sa";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(99, 6);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(79, 21);
            this.txtServer.TabIndex = 3;
            this.txtServer.Text = "10.111.1.134";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(7, 59);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(57, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "رمز عبور:";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(7, 34);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(59, 13);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "نام کاربری:";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(7, 9);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(73, 13);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "آدرس سرور:";
            // 
            // pnlSettingsBorder
            // 
            this.pnlSettingsBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlSettingsBorder.Controls.Add(this.pnlSettings);
            this.pnlSettingsBorder.Location = new System.Drawing.Point(22, 266);
            this.pnlSettingsBorder.Name = "pnlSettingsBorder";
            this.pnlSettingsBorder.Size = new System.Drawing.Size(185, 110);
            this.pnlSettingsBorder.TabIndex = 12;
            this.pnlSettingsBorder.Visible = false;
            // 
            // lnkSettings
            // 
            this.lnkSettings.AutoSize = true;
            this.lnkSettings.Location = new System.Drawing.Point(20, 246);
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.Size = new System.Drawing.Size(45, 13);
            this.lnkSettings.TabIndex = 13;
            this.lnkSettings.TabStop = true;
            this.lnkSettings.Text = "تنظیمات";
            this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(179, 126);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDescription.Size = new System.Drawing.Size(373, 128);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "دستیار نصب آموزیار ۲ به منظور انتقال اطلاعات نسخه پیشین به آموزیار ۲ اجرا می گرد" +
                "د. در صورت تمایل به تغییر اطلاعات ارتباط با پایگاه داده قبلی کلیک نمایید";
            // 
            // lblImagesNote
            // 
            this.lblImagesNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblImagesNote.Location = new System.Drawing.Point(231, 317);
            this.lblImagesNote.Name = "lblImagesNote";
            this.lblImagesNote.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblImagesNote.Size = new System.Drawing.Size(330, 24);
            this.lblImagesNote.TabIndex = 15;
            this.lblImagesNote.Text = "در صورت تمایل به انتقال تصاویر نسخه پیشین به آموزیار، حتما پیش از شروع مراحل بعد" +
                "ی حداقل یک بار به قسمت چاپ کارت مدارس مدیریت واحد تصاویر (دانه) مراجعه نمایید" +
                ".";
            // 
            // lblUpgradeNote
            // 
            this.lblUpgradeNote.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUpgradeNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblUpgradeNote.Location = new System.Drawing.Point(212, 285);
            this.lblUpgradeNote.Name = "lblUpgradeNote";
            this.lblUpgradeNote.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblUpgradeNote.Size = new System.Drawing.Size(349, 32);
            this.lblUpgradeNote.TabIndex = 16;
            this.lblUpgradeNote.Text = "در صورتی که نسخه آموزیار شما نسبت به قبل ارتقاء داشته است، به ترتیب یکی از حصار " +
                "66/4-185/3 را بر روی صفحه خود مشاهده می نمایید:";
            // 
            // lblGradeWarning
            // 
            this.lblGradeWarning.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblGradeWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblGradeWarning.Location = new System.Drawing.Point(169, 344);
            this.lblGradeWarning.Name = "lblGradeWarning";
            this.lblGradeWarning.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblGradeWarning.Size = new System.Drawing.Size(392, 40);
            this.lblGradeWarning.TabIndex = 17;
            this.lblGradeWarning.Text = "نسخه منتقل شده به آموزیار: آموزیار 2 - پیش از انتشار \r\n تنها بخشهای آزمایشی و یا " +
                "مانده مطالب در حال اجرا انتقال یافته است";
            this.lblGradeWarning.Visible = false;
            // 
            // IFrmP0
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(564, 430);
            this.Controls.Add(this.lblUpgradeNote);
            this.Controls.Add(this.lblImagesNote);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pnlSettingsBorder);
            this.Controls.Add(this.lnkSettings);
            this.Controls.Add(this.lblGradeWarning);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "IFrmP0";
            this.Shown += new System.EventHandler(this.IFrmP0_Shown);
            this.VisibleChanged += new System.EventHandler(this.IFrmP0_VisibleChanged);
            this.Controls.SetChildIndex(this.lblGradeWarning, 0);
            this.Controls.SetChildIndex(this.lnkSettings, 0);
            this.Controls.SetChildIndex(this.pnlSettingsBorder, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.splitterLeft, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnPrevious, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.lblImagesNote, 0);
            this.Controls.SetChildIndex(this.lblUpgradeNote, 0);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.pnlSettingsBorder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private Label lblInfo;
        private Splitter splitterLeft;
        private Panel pnlSettings;
        private Label lblServer;
        private Label lblPassword;
        private Label lblUsername;
        private TextBox txtServer;
        public IFrmP1 Page1;
        public FileSourcePage Page2;
        public IFrmP22 Page22;
        public IFrmP25 Page25;
        public IFrmP3 Page3;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private Panel pnlSettingsBorder;
        private TextBox txtDatabase;
        private Label lblDatabase;
        private LinkLabel lnkSettings;
        private Label lblDescription;
        private Label lblImagesNote;
        private Label lblUpgradeNote;
        private Label lblGradeWarning;
        public frmDanaToAmoozyar2 PConvert;
    }
}
