/*
 * A wizard page that asks whether to choose schools by hand or restore a stored backup, then
 * passes control on. Next either hands the user to Page22 or Page2 of the first page, depending on
 * Global.WhichGrade, or restores the backup. Restoring sets the grade from a registry-stored id,
 * points that grade's connection string at database "Rz" plus Global.SchoolCodes[0], and shows
 * PConvert. Each time the page becomes visible it reads the registry again to decide whether
 * restore is offered. Shown clicks Next by itself in auto-run mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using PajooheshConvert;
using Behsaman;
using DanaToAmoozyar2DAL;

namespace DanaToAmoozyar2
{
    public class IFrmP1 : frmWizard
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(IFrmP1));
            this.lblQuestion = new System.Windows.Forms.Label();
            this.rbChooseManually = new System.Windows.Forms.RadioButton();
            this.rbRestoreBackup = new System.Windows.Forms.RadioButton();
            this.lblBackupDate = new System.Windows.Forms.Label();
            this.lblChooseDesc = new System.Windows.Forms.Label();
            this.lblRestoreDesc = new System.Windows.Forms.Label();
            this.cmbSchoolType = new System.Windows.Forms.ComboBox();
            this.lblNotUsed = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.btnNext.Location = new System.Drawing.Point(118, 396);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);

            this.lblTitle.Location = new System.Drawing.Point(386, 8);
            this.lblTitle.Size = new System.Drawing.Size(179, 18);
            this.lblTitle.Text = "به سامانه انتقال تحصیلی";
            this.lblDesc.Location = new System.Drawing.Point(155, 36);
            this.lblDesc.Size = new System.Drawing.Size(410, 29);
            this.lblDesc.Text = "راهنمایی آموزش و پرورش شهرستان fenvitro";

            this.lblQuestion.Location = new System.Drawing.Point(5, 93);
            this.lblQuestion.Name = "label5";
            this.lblQuestion.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblQuestion.Size = new System.Drawing.Size(552, 25);
            this.lblQuestion.TabIndex = 5;
            this.lblQuestion.Text = "آیا مایل هستید اختیار کنیدکه چه مدارسی از اطلاعات شما نسخه برداری کنند";

            this.rbChooseManually.Checked = true;
            this.rbChooseManually.Location = new System.Drawing.Point(290, 121);
            this.rbChooseManually.Name = "radioButton1";
            this.rbChooseManually.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rbChooseManually.Size = new System.Drawing.Size(264, 18);
            this.rbChooseManually.TabIndex = 6;
            this.rbChooseManually.TabStop = true;
            this.rbChooseManually.Text = "بلی، میخواهم  جا به جایی مدرسه در نوبت خرداد ماه را خودم اختیار کنم";
            this.rbChooseManually.UseVisualStyleBackColor = true;

            this.rbRestoreBackup.Location = new System.Drawing.Point(121, 255);
            this.rbRestoreBackup.Name = "radioButton2";
            this.rbRestoreBackup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rbRestoreBackup.Size = new System.Drawing.Size(433, 18);
            this.rbRestoreBackup.TabIndex = 7;
            this.rbRestoreBackup.Text = "نسخه پشتیبان 1388/11/18  را بازیابی و خودکار نسخه  برداری اجرا گردد";
            this.rbRestoreBackup.UseVisualStyleBackColor = true;

            this.lblBackupDate.Location = new System.Drawing.Point(141, 258);
            this.lblBackupDate.Name = "label6";
            this.lblBackupDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblBackupDate.Size = new System.Drawing.Size(231, 24);
            this.lblBackupDate.TabIndex = 8;
            this.lblBackupDate.Text = "<--تاریخ";

            this.lblChooseDesc.Location = new System.Drawing.Point(22, 152);
            this.lblChooseDesc.Name = "label5";
            this.lblChooseDesc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblChooseDesc.Size = new System.Drawing.Size(498, 49);
            this.lblChooseDesc.TabIndex = 9;
            this.lblChooseDesc.Text = resources.GetString("lnIojlWT9.Text");

            this.lblRestoreDesc.Location = new System.Drawing.Point(22, 285);
            this.lblRestoreDesc.Name = "label5";
            this.lblRestoreDesc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblRestoreDesc.Size = new System.Drawing.Size(498, 49);
            this.lblRestoreDesc.TabIndex = 10;
            this.lblRestoreDesc.Text = resources.GetString("Uq3yQOTZu.Text");

            this.cmbSchoolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchoolType.FormattingEnabled = true;
            this.cmbSchoolType.Items.AddRange(new object[] { "مدارس راهنمایی", "مدارس دبستان روستایی در سطح شهرستان آسلامشهر" });
            this.cmbSchoolType.Location = new System.Drawing.Point(22, 198);
            this.cmbSchoolType.Name = "comboBox1";
            this.cmbSchoolType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbSchoolType.Size = new System.Drawing.Size(187, 21);
            this.cmbSchoolType.TabIndex = 11;
            this.cmbSchoolType.Visible = false;
            this.cmbSchoolType.SelectedIndexChanged +=
                new System.EventHandler(this.cmbSchoolType_SelectedIndexChanged);

            this.lblNotUsed.Font = new System.Drawing.Font("Tahoma", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(178)));
            this.lblNotUsed.Location = new System.Drawing.Point(209, 201);
            this.lblNotUsed.Name = "label5";
            this.lblNotUsed.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblNotUsed.Size = new System.Drawing.Size(311, 18);
            this.lblNotUsed.TabIndex = 12;
            this.lblNotUsed.Text = "این پست در این شهرستان استفاده نمی شود";
            this.lblNotUsed.Visible = false;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(564, 430);
            this.Controls.Add(this.lblNotUsed);
            this.Controls.Add(this.cmbSchoolType);
            this.Controls.Add(this.lblRestoreDesc);
            this.Controls.Add(this.lblChooseDesc);
            this.Controls.Add(this.lblBackupDate);
            this.Controls.Add(this.rbRestoreBackup);
            this.Controls.Add(this.rbChooseManually);
            this.Controls.Add(this.lblQuestion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmPAge1";
            this.Shown += new System.EventHandler(this.IFrmP1_Shown);
            this.VisibleChanged += new System.EventHandler(this.IFrmP1_VisibleChanged);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnPrevious, 0);
            this.Controls.SetChildIndex(this.lblQuestion, 0);
            this.Controls.SetChildIndex(this.rbChooseManually, 0);
            this.Controls.SetChildIndex(this.rbRestoreBackup, 0);
            this.Controls.SetChildIndex(this.lblBackupDate, 0);
            this.Controls.SetChildIndex(this.lblChooseDesc, 0);
            this.Controls.SetChildIndex(this.lblRestoreDesc, 0);
            this.Controls.SetChildIndex(this.cmbSchoolType, 0);
            this.Controls.SetChildIndex(this.lblNotUsed, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// سازنده کلاس
        /// </summary>
        public IFrmP1(IFrmP0 fMain)
        {
            // Controls must exist before the grade check below sets cmbSchoolType and lblNotUsed.
            InitializeComponent();
            this.mainPage = fMain;
            // Placeholder only; IFrmP1_VisibleChanged overwrites it from the registry before the
            // user can press Next.
            this.backupGrade = 0;
            //--- تنظیم برای خود مجازی
            if (Global.WhichGrade == Global.DanaAppGrades.RaahnamaVirtual)
            {
                //این پست در این شهرستان استفاده نمی شود
                this.cmbSchoolType.Visible = lblNotUsed.Visible = true;
                // Setting SelectedIndex fires SelectedIndexChanged, which keeps WhichGrade at
                // RaahnamaVirtual, the guidance schools of the first entry.
                this.cmbSchoolType.SelectedIndex = 0;
            }
            else //---- تنظیم برای خود شهرستانی
            {
                // For other grades the combo stays hidden and WhichGrade is left as it was.
                this.cmbSchoolType.Visible = lblNotUsed.Visible = false;
            }
        }


        /// <summary>
        /// Registry backup id parsed as a short; on restore it is cast to DanaAppGrades and
        /// replaces Global.WhichGrade.
        /// </summary>
        private short backupGrade;

        /// <summary>
        /// First wizard page, which owns Page2, Page22 and PConvert; it is also the target of
        /// Previous.
        /// </summary>
        private IFrmP0 mainPage;

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (!this.rbRestoreBackup.Checked)
            {
                Hide();
                // Only these three grades go to Page22; every other grade, RaahnamaVirtual
                // included, goes to Page2. Location is copied so the next page opens where this
                // one was.
                if (Global.WhichGrade == Global.DanaAppGrades.HighVaSampad ||
                    Global.WhichGrade == Global.DanaAppGrades.Primary ||
                    Global.WhichGrade == Global.DanaAppGrades.Raahnamaei)
                {
                    mainPage.Page22.Location = Location;
                    mainPage.Page22.ShowPage();
                }
                else
                {
                    mainPage.Page2.Location = Location;
                    mainPage.Page2.ShowForGrade();
                }
            }
            else
            {
                this.Hide();
                // The grade is replaced before the checks below, so they test the restored grade.
                // If it matches none of the three, no connection string is changed.
                Global.WhichGrade = (Global.DanaAppGrades)this.backupGrade;
                Enabled = false;
                // Example: server S and SchoolCodes[0] = 123 give "Data Source=S;Initial
                // Catalog=Rz123;Integrated Security=True", the same database name that
                // VisibleChanged checks for.
                string connectionString;
                //---تغییر رشته اتصال به پایگاه داده
                connectionString = "Data Source=" + PreJobs.ServerName +
                    ";Initial Catalog=Rz" +
                    Global.SchoolCodes[0].ToString() + ";Integrated Security=True";
                //پایان ----تغییر رشته اتصال به پایگاه داده

                if (Global.WhichGrade == Global.DanaAppGrades.HighVaSampad)
                    Generals.DbGeneral.HighDanaDbConStr = connectionString;

                //----ابتدایی روستایی
                if (Global.WhichGrade == Global.DanaAppGrades.Primary)
                    Generals.DbGeneral.PrimaryDanaDbConStr = connectionString;
                //پایان----ابتدایی روستایی

                //----راهنمایی شهرستانی
                if (Global.WhichGrade == Global.DanaAppGrades.Raahnamaei)
                    Generals.DbGeneral.GuideDanaDbConStr = connectionString;
                //پایان---راهنمایی شهرستانی
                //----ارسال به آماده سازی نسخه برداری
                mainPage.PConvert.Show();
                Enabled = true;
            }
        }

        private void IFrmP1_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                // Restore is offered only if the Rz database for the first school code exists.
                this.rbRestoreBackup.Enabled = PreJobs.ExistDB("Rz" + PajooheshConvert.Global.SchoolCodes[0].ToString());
                string lastSentDate;
                // CreateSubKey opens the key or creates it under LocalMachine with read/write
                // access.
                RegistryKey regKey = Registry.LocalMachine.CreateSubKey(@"Software\Welvovex", RegistryKeyPermissionCheck.ReadWriteSubTree);
                this.lblBackupDate.Enabled = rbRestoreBackup.Enabled;
                // A missing value falls back to the default date string, which is treated below as
                // no recorded send.
                lastSentDate = regKey.GetValue("LastSent_" + PajooheshConvert.Global.SchoolCodes[0].ToString(), "1388/03/01").ToString();

                // A missing id defaults to "13". The parse below fills backupGrade.
                string backupId = regKey.GetValue("BackupID_Home" + PajooheshConvert.Global.SchoolCodes[0].ToString(), "13").ToString();
                regKey.Close();
                // An id that is not a short turns off restore and forces the default date text.
                if (!short.TryParse(backupId, out backupGrade))
                {
                    rbRestoreBackup.Checked = false;
                    rbRestoreBackup.Enabled = false;
                    lastSentDate = "1388/03/01";
                }

                // The default string is shown as is and skips Persian date conversion.
                if (lastSentDate == "1388/03/01")
                {
                    lblBackupDate.Text = lastSentDate;
                    return;
                }

                // The stored string is parsed with Convert.ToDateTime in the current culture and
                // shown as a long Persian date.
                lblBackupDate.Text = new Behsaman.PersianDate(Convert.ToDateTime(lastSentDate)).ToLongString();
            }
        }

        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            Hide();
            mainPage.Location = Location;
            mainPage.Show();
        }

        private void cmbSchoolType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 (guidance schools) selects RaahnamaVirtual; any other index (rural primary
            // schools) selects Primary.
            if (cmbSchoolType.SelectedIndex == 0)
                Global.WhichGrade = Global.DanaAppGrades.RaahnamaVirtual;
            else
                Global.WhichGrade = Global.DanaAppGrades.Primary;
        }

        private void IFrmP1_Shown(object sender, System.EventArgs e)
        {
            // Shown fires after VisibleChanged, so backupGrade and the restore option are already
            // loaded when Next runs by itself.
            if (Program.IsAutoRun())
            {
                //----------------اجرای خودکار نسخه برداری
                btnNext_Click(null, null);
            }
        }

        private IContainer components;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.RadioButton rbChooseManually;
        private System.Windows.Forms.RadioButton rbRestoreBackup;
        private System.Windows.Forms.Label lblBackupDate;
        private System.Windows.Forms.Label lblChooseDesc;
        private System.Windows.Forms.Label lblRestoreDesc;
        private System.Windows.Forms.ComboBox cmbSchoolType;
        private System.Windows.Forms.Label lblNotUsed;
    }
}
