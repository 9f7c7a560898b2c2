/*
 * First wizard page of the conversion tool. The constructor first reads an encrypted transfer file
 * from the startup folder, which holds three IV/ciphertext line pairs. From these it takes the
 * upgrade lock numbers text, a list of school codes and a grade number, then builds the later
 * pages with this form as their host. Whenever the form becomes visible, its connection fields are
 * refilled from the HKLM registry key. Next checks the connection through the static DAL fields.
 * On success it saves the settings back to the registry, fills the `Generals.DbGeneral` connection
 * string and images path, and hands control to `Page1`.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;



namespace DanaToAmoozyar2
{
    public partial class IFrmP0 : DanaToAmoozyar2.frmWizard, IWizardHost
    {
        public IFrmP0()
        {
            {
                // This runs before `InitializeComponent` because its return value is needed to
                // replace the designer text of `lblUpgradeNote` just below.
                string lockNumbers = LoadTransferInfo();
                InitializeComponent();
                this.lblUpgradeNote.Text = string.Format("در صورتی که نسخه آموزیار شما نسبت به قبل ارتقاء داشته است، به ترتیب یکی از حصارهای شماره: {0} را بر روی صفحه خود مشاهده می نمایید:", lockNumbers);
                this.Page1 = new IFrmP1(this);
                this.Page2 = new FileSourcePage(this);
                this.Page22 = new IFrmP22(this);
                this.Page25 = new IFrmP25(this);
                this.Page3 = new IFrmP3(this);
                this.PConvert = new frmDanaToAmoozyar2();
                // `Global.SetSchool` has already been called inside `LoadTransferInfo` by the time
                // `WhichGrade` is read here.
                this.lblGradeWarning.Visible = PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.PiramoonEmtehani;
            }
        }
        private string LoadTransferInfo()
        {
            if (!File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + "گR وZARADx „†ƒ7V"))
            {
                MessageBox.Show("فایل انتقال اطلاعات یافت نشد", "خطا!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading);
                Process.GetCurrentProcess().Kill();
            }
            // Each value is stored as two lines, an IV line followed by a ciphertext line. The
            // reads must keep this order: lock numbers, then school codes, then grade.
            StreamReader reader = new StreamReader(System.Windows.Forms.Application.StartupPath + "\\" + "گR وZARAèx”†ƒ7V");
            string iv = reader.ReadLine();
            string line = reader.ReadLine();
            line = CipherHelpers.CipherHelper.DecryptWithIV(line, "گR وZARAÀx2—†ƒ7V", iv, Encryption.EncryptionAlgorithm.TripleDes);
            string lockNumbers = line;
            iv = reader.ReadLine();
            line = reader.ReadLine();
            line = CipherHelpers.CipherHelper.DecryptWithIV(line, "گR وZARAÿx·—†ƒ7V", iv, Encryption.EncryptionAlgorithm.TripleDes);
            // Empty entries are dropped, so "12,,34," yields the two codes 12 and 34. Each
            // remaining part must parse as an int.
            string[] parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int[] schoolCodes = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                int code = 0;
                if (int.TryParse(parts[i], out code) == false)
                {
                    MessageBox.Show("فایل انتقال اطلاعات معیوب است", "خطا!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading);
                    Application.ExitThread();
                }
                schoolCodes[i] = code;
            }
            iv = reader.ReadLine();
            line = reader.ReadLine();
            line = CipherHelpers.CipherHelper.DecryptWithIV(line, "گR وZARAÉx†ƒ7V", iv, Encryption.EncryptionAlgorithm.TripleDes);
            // `Convert.ToInt16` throws `FormatException` if the decrypted text is not a number.
            short grade = Convert.ToInt16(line);
            // The grade is remapped before storing. 0 becomes 2, both 3 and 5 become 3, and 1, 4
            // and 6 stay the same. Any other value passes through unchanged, so a stored 5 reaches
            // `SetSchool` as 3.
            switch (grade)
            {
                case 0:
                    grade = 2;
                    break;
                case 1:
                    grade = 1;
                    break;
                case 3:
                case 5:
                    grade = 3;
                    break;
                case 4:
                    grade = 4;
                    break;
                case 6:
                    grade = 6;
                    break;
            }
            reader.Close();
            PajooheshConvert.Global.SetSchool(grade, true, schoolCodes);
            return lockNumbers;
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The form is disabled while the blocking connection check runs. It is re-enabled
            // before any message box appears.
            this.Enabled = false;
            DanaToAmoozyar2DAL.PreJobs.ServerName = this.txtServer.Text;
            DanaToAmoozyar2DAL.PreJobs.Username = this.txtUsername.Text;
            DanaToAmoozyar2DAL.PreJobs.Password = this.txtPassword.Text;
            DanaToAmoozyar2DAL.PreJobs.DestinationDB = this.txtDatabase.Text;
            // `IsFirstTime` is true only around `UpdateConnection` and `ExistDB`, and is set back
            // to false right after.
            DanaToAmoozyar2DAL.GeneralDAL.IsFirstTime = true;
            DanaToAmoozyar2DAL.GeneralDAL.UpdateConnection();
            bool databaseExists = DanaToAmoozyar2DAL.PreJobs.ExistDB(this.txtDatabase.Text);
            DanaToAmoozyar2DAL.GeneralDAL.IsFirstTime = false;
            this.Enabled = true;

            // DAL failures are reported through the `Exeption` string rather than by throwing. It
            // is cleared after being shown so the next attempt starts from an empty string.
            if (DanaToAmoozyar2DAL.GeneralDAL.Exeption != "")
            {
                System.Windows.Forms.MessageBox.Show("خطا در برقراری ارتباط!", "استثنا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading);
                DanaToAmoozyar2DAL.GeneralDAL.Exeption = "";
            }
            else if (databaseExists == false)
            {
                System.Windows.Forms.MessageBox.Show("پایگاه داده موجود نمی باشد", "خطا!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading);
            }
            else
            {
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\DanaToAmoozyar", RegistryKeyPermissionCheck.ReadWriteSubTree);
                key.SetValue("Server", this.txtServer.Text);
                key.SetValue("user", this.txtUsername.Text);
                string password = this.txtPassword.Text;
                // `password` is replaced by its ciphertext through `ref`. The returned value is
                // saved under "Key", and `LoadConnectionSettings` passes it back as the IV when
                // decrypting.
                string passwordKey = CipherHelpers.CipherHelper.EncryptInPlaceWithIV(ref password, "‹6R¤zZ\"4", Encryption.EncryptionAlgorithm.DES);
                key.SetValue("Password", password);
                key.SetValue("Scheme", this.txtDatabase.Text);
                key.SetValue("Key", passwordKey);
                key.Close();
                // The connection string carries the plain-text password from the text box, not the
                // encrypted registry value.
                Generals.DbGeneral.AmooozyarDbConStr = "Data Source=" + this.txtServer.Text + ";Initial Catalog="
                                                                                    + this.txtDatabase.Text + ";User ID="
                                                                                    + this.txtUsername.Text + ";Password="
                                                                                    + this.txtPassword.Text + ";";
                // `IntPtr.Size` is 8 in a 64-bit process. In that case the path goes through
                // Wow6432Node so the 32-bit registry view is read.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE" + (IntPtr.Size == 8 ? "\\Wow6432Node" : "") + "\\" + "آموزش و پرورش استان ");
                if (key != null)
                {
                    // If "Address" is missing, the empty default makes the images path start with
                    // a bare backslash.
                    string installPath = (string)key.GetValue("Address", string.Empty);
                    key.Close();
                    Generals.DbGeneral.AmooozyarStudentImagesPath = installPath + "\\" + "FA92424A-6691-459d-927B-09587F29BE28\\Picture\\";
                }
                else
                {
                    MessageBox.Show("نرم افزار آموزیار یافت نشد", "خطا!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading);
                    this.Close();
                    return;
                }
                this.Page1.Location = this.Location;
                this.Page1.Show();
                this.Hide();
                // Success returns here. Both failure branches fall through to
                // `LoadConnectionSettings`, which overwrites the typed values with the stored
                // ones.
                return;
            }
            LoadConnectionSettings();
        }
        private void IFrmP0_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                LoadConnectionSettings();
            }
        }
        private void LoadConnectionSettings()
        {
            // `CreateSubKey` opens the key or creates it if missing. Every value read below has a
            // default, so a first run shows the built-in server, user and database names.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\DanaToAmoozyar", RegistryKeyPermissionCheck.ReadWriteSubTree);
            txtServer.Text = key.GetValue("Server", "10.111.1.134").ToString();
            txtUsername.Text = key.GetValue("user", "sa").ToString();
            string password = key.GetValue("Password", Properties.Settings.Default.DefaultPassword).ToString();
            // A password equal to the default setting is used as is. Any other value is treated as
            // ciphertext and decrypted with the IV stored under "Key", or with the constant
            // default if "Key" is absent.
            if (password != Properties.Settings.Default.DefaultPassword)
            {
                string passwordKey = key.GetValue("Key", "‹6R¤zZ\"4").ToString();
                password = CipherHelpers.CipherHelper.DecryptWithIV(password, "گR وZARAÔxc—†ƒ7V", passwordKey, Encryption.EncryptionAlgorithm.DES);
            }
            txtPassword.Text = password;
            txtDatabase.Text = key.GetValue("Scheme", "Amoozyar_2").ToString();
            key.Close();
        }
        private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A child's `Visible` reads false while its parent is hidden. So the inner panel
            // reports false when the border is hidden (showing it) and true when shown (hiding
            // it), making each click a toggle.
            pnlSettingsBorder.Visible = !this.pnlSettings.Visible;
        }

        private void IFrmP0_Shown(object sender, EventArgs e)
        {
            // When `StartupConnection` supplies values, they replace the registry values loaded on
            // becoming visible. Next is then triggered without user input; the handler ignores its
            // sender and args, so nulls are passed.
            if (StartupConnection.IsAvailable())
            {
                txtServer.Text = StartupConnection.GetServer();
                txtDatabase.Text = StartupConnection.GetDatabase();
                txtUsername.Text = StartupConnection.GetUsername();
                txtPassword.Text = StartupConnection.GetPassword();
                this.btnNext_Click(null, null);
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// `IWizardHost` is implemented explicitly and exposes only `Page1` and `Page25` through
        /// the interface.
        /// </summary>
        IFrmP1 IWizardHost.Page1 { get { return Page1; } }

        IFrmP25 IWizardHost.Page25 { get { return Page25; } }
    }
}
