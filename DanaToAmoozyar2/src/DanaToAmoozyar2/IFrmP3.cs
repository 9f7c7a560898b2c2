/*
 * Runs the wizard step that moves personnel data into a freshly built database. Execute first
 * drops and recreates the Dana_ database for the first school code through PreJobs. It then
 * branches on Global.WhichGrade: three grades configure and run a DOS converter, and the other
 * three restore a backup file chosen on Page22 into an Amoozeshi_ database. Progress builds up in
 * notificationStr and is shown in rtTxtMsg, with Application.DoEvents keeping the form painted
 * while the work runs on the UI thread. On success it runs the Perso script, writes registry
 * values and enables Next, which hands control to fMainForm.PConvert.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using PajooheshConvert;
using DanaToAmoozyar2DAL;
using Microsoft.SqlServer.Management.Smo;

namespace DanaToAmoozyar2
{
    public partial class IFrmP3 : frmWizard
    {
        /// <summary>
        /// Main wizard form, set once in the constructor and used to reach the neighbouring pages
        /// Page25, Page22 and PConvert.
        /// </summary>
        private IFrmP0 fMainForm;
        public IFrmP3(IFrmP0 fMain)
        {
            InitializeComponent();
            fMainForm = fMain;
        }

        /// <summary>
        /// Shows Page25 at this form's current location so the wizard appears to stay in one place
        /// on screen.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this.Hide();
            fMainForm.Page25.Location = this.Location;
            fMainForm.Page25.Show();
        }

        /// <summary>
        /// Written by Show_YN on its worker thread and read by Execute only after that thread has
        /// joined; it starts as DialogResult.None, so only an explicit No stops the transfer.
        /// </summary>
        DialogResult msdlgRslt;

        /// <summary>
        /// Asks the user whether to continue after conversion errors, in right-to-left layout;
        /// Execute runs it on a separate thread.
        /// </summary>
        private void Show_YN()
        {
            msdlgRslt = MessageBox.Show("عملیات خطا داشته است . ادامه می دهید؟",
                                    "قابل توجه مدیر محترم",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }

        /// <summary>
        /// Shows the form itself, so callers only need to construct the page and call this. Each
        /// status update rewrites rtTxtMsg from notificationStr plus a trailing line.
        /// </summary>
        internal void Execute()
        {
            string notificationStr = "";
            this.Show();
            rtTxtMsg.Text = "پایگاه داده مورد نظر در حال ایجاد است";
            Application.DoEvents();
            // If the database already exists it is dropped first, and a failed drop kills the
            // process right after the message, so the creation below never meets a leftover
            // database.
            if (PreJobs.ExistDB("Dana_" + Global.SchoolCodes[0].ToString()))
            {
                Application.DoEvents();
                if (!PreJobs.DropDana())
                {
                    MessageBox.Show("امکان حذف پایگاه داده وجود ندارد",
                                        "خطا",
                                         MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                notificationStr += "پایگاه داده قبلی با موفقیت حذف شد....";
                rtTxtMsg.Text = notificationStr + "\r\n" + "پایگاه داده مورد نظر در حال ایجاد است";
            }
            Application.DoEvents();
            // The Dana_ database is created for every grade, including the three that later
            // restore an Amoozeshi_ database.
            PreJobs.CreateDataBase(Application.StartupPath);
            notificationStr += "پایگاه داده با موفقیت ایجاد شد";
            rtTxtMsg.Text = notificationStr + "\r\n" + "عملیات انتقال اطلاعات آغاز شده است....";
            Application.DoEvents();

            // All three converters are built whatever the grade, but only the one matching
            // WhichGrade gets its path, server, database and progress forms, and only that one is
            // run below.
            var convert = new ConvertFromDos();
            var convertRahnama = new RahnamaeeConvertFromDos();
            var dolatConvert = new DabestanConvertFromDos();
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.primary:
                    // The folder path gets a trailing backslash, so a startup path of C:\App
                    // becomes C:\App\.
                    convert.SchlPath = Application.StartupPath + @"\";
                    convert.ServerName = PreJobs.ServerName;
                    convert.DataBaseName = "Dana_" + Global.SchoolCodes[0].ToString();
                    convert.ProgressControl = new ProgressForm();
                    convert.AdvanceProgressControl = new AdvanceProgressForm();
                    break;
                case Global.DanaAppGrades.secondary:
                    convertRahnama.SchlPath = Application.StartupPath + @"\";
                    convertRahnama.ServerName = PreJobs.ServerName;
                    convertRahnama.DataBaseName = "Dana_" + Global.SchoolCodes[0].ToString();
                    convertRahnama.ProgressControl = new ProgressForm();
                    convertRahnama.AdvanceProgressControl = new AdvanceProgressForm();
                    break;
                case Global.DanaAppGrades.workersAgent:
                    dolatConvert.SchlPath = Application.StartupPath + @"\";
                    dolatConvert.ServerName = PreJobs.ServerName;
                    dolatConvert.DataBaseName = "Dana_" + Global.SchoolCodes[0].ToString();
                    dolatConvert.ProgressControl = new ProgressForm();
                    dolatConvert.AdvanceProgressControl = new AdvanceProgressForm();
                    break;
                // These grades use no converter. A failed restore returns with Next still
                // disabled; a successful one stores the connection string for the grade.
                case Global.DanaAppGrades.highSchools:
                case Global.DanaAppGrades.AdvanceHighSchool:
                case Global.DanaAppGrades.ConsultTeacher:
                    {
                        notificationStr += "راه اندازی پایگاه داده امورپرسنلی" + "\r\n";
                        rtTxtMsg.Text = notificationStr + "......................................";
                        if (!CreateAmoozeshiDB(PreJobs.ServerName, "Amoozeshi_" + Global.SchoolCodes[0].ToString(), fMainForm.Page22.FileName))
                        {
                            notificationStr += "امکان ایجاد فایل پایگاه داده امورپرسنلی وجود ندارد" + "\r\n";
                            rtTxtMsg.Text = notificationStr + "......................................";
                            return;
                        }
                        string destConStr = @"server=" + PreJobs.ServerName + "; user id=sa; pwd=YOUR_PASSWORD; Trusted_Connection=True; database=Amoozeshi_" + Global.SchoolCodes[0].ToString() + ";";
                        // AdvanceHighSchool sets PrimaryDanaDbConStr, highSchools sets
                        // HighDanaDbConStr and ConsultTeacher sets GuideDanaDbConStr; the other
                        // grades never reach this switch.
                        switch (Global.WhichGrade)
                        {
                            case Global.DanaAppGrades.AdvanceHighSchool:
                                Generals.DbGeneral.PrimaryDanaDbConStr = destConStr;
                                break;
                            case Global.DanaAppGrades.highSchools:
                                Generals.DbGeneral.HighDanaDbConStr = destConStr;
                                break;
                            case Global.DanaAppGrades.ConsultTeacher:
                                Generals.DbGeneral.GuideDanaDbConStr = destConStr;
                                break;
                        }
                        notificationStr += "پایگاه داده امورپرسنلی با موفقیت ایجاد شد" + "\r\n";
                        rtTxtMsg.Text = notificationStr + "......................................";
                    }
                    break;
            }

            try
            {
                // For the three restore grades no case matches, so the try block only appends the
                // success line.
                switch (Global.WhichGrade)
                {
                    case Global.DanaAppGrades.primary:
                        convert.ConvertData();
                        break;
                    case Global.DanaAppGrades.secondary:
                        convertRahnama.ConvertData();
                        break;
                    case Global.DanaAppGrades.workersAgent:
                        dolatConvert.ConvertData();
                        break;
                }
                notificationStr += "عملیات انتقال اطلاعات با موفقیت به پایان رسید....";
            }
            catch (ConvertFromDosErrorsException errs)
            {
                // At most 50 errors are listed: the loop breaks right after appending the 50th, so
                // a list of 120 errors adds 50 lines.
                int errCount = 0;
                foreach (var err in errs.Errors)
                {
                    errCount++;
                    notificationStr = notificationStr + err + "\r\n";
                    rtTxtMsg.Text = notificationStr + "......................................";
                    if (errCount == 50)
                        break;
                    Application.DoEvents();
                }
                Application.DoEvents();
                // The prompt runs on its own thread while this thread waits on Join in 5 ms steps
                // and pumps messages between them, so the form keeps repainting. msdlgRslt is read
                // only once Join returns true.
                Thread m_Thread = new Thread(new ThreadStart(Show_YN));
                m_Thread.Start();
                while (!m_Thread.Join(5))
                {
                    Application.DoEvents();
                }
                if (DialogResult.No == msdlgRslt)
                {
                    notificationStr += "عملیات انتقال خاتمه یافت.....";
                    rtTxtMsg.Text = notificationStr;
                    return;
                }

                // After a Yes, only the primary converter resumes; the other grades go straight to
                // the success line without further conversion.
                if (Global.WhichGrade == Global.DanaAppGrades.primary)
                    convert.ContinueConvert();

                notificationStr += "عملیات انتقال اطلاعات با موفقیت به پایان رسید....";
            }
            catch (ConvertFromDosException ex)
            {
                // A message containing this exact text ends the whole process after a notice. Any
                // other converter failure shows the inner exception's message and returns with
                // Next still disabled.
                if (ex.Message.Contains("اصالت فایل مشخص شده مورد تایید نمی باشد"))
                {
                    MessageBox.Show("فایل انتخابی متعلق به این مدرسه نمی باشد.",
                                "خطا",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                MessageBox.Show(ex.InnerException.Message, ex.Message);
                notificationStr += "عملیات انتقال خاتمه یافت.....";
                rtTxtMsg.Text = notificationStr;
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                notificationStr += "عملیات انتقال خاتمه یافت.....";
                rtTxtMsg.Text = notificationStr;
                return;
            }
            // Reached after a clean conversion, or after errors the user chose to continue past.
            rtTxtMsg.Text = notificationStr + "......................................";
            {

                // The Perso script runs only for the three converter grades, and only when a
                // destination database name is set. Every "Use Perso" in it is turned into a Use
                // of that database.
                if (PreJobs.DestinationDB != "" && Global.WhichGrade != Global.DanaAppGrades.AdvanceHighSchool && Global.WhichGrade != Global.DanaAppGrades.highSchools && Global.WhichGrade != Global.DanaAppGrades.ConsultTeacher)
                {
                    var script = System.IO.File.ReadAllText(Application.StartupPath + @"/Perso.SQL");
                    script = script.Trim().Replace("Use Perso", "Use [" + PreJobs.DestinationDB + "];");
                    Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server();
                    // The connection's default database is Dana_ for the first school code, so any
                    // statements before the script's first Use run there.
                    server.ConnectionContext.ConnectionString = @"server=" + PreJobs.ServerName + "; user id=sa; pwd=YOUR_PASSWORD; Trusted_Connection=True; database=Dana_" + Global.SchoolCodes[0].ToString() + ";";
                    {
                        server.ConnectionContext.ExecuteNonQuery(script);
                    }
                }

                {
                    // CreateSubKey opens the key if it already exists, so a rerun for the same
                    // school code overwrites both values. The grade is stored as its integer enum
                    // value.
                    Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DanaToAmoozyar2", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                    rk.SetValue("Covereted_" + Global.SchoolCodes[0].ToString(), DateTime.Now);
                    rk.SetValue("WhichGrade_" + Global.SchoolCodes[0].ToString(), (int)Global.WhichGrade);
                    rk.Close();
                }
                notificationStr += "شما می توانید به نرم افزار تبدیل بازگردید.." + "\r\n";
                rtTxtMsg.Text = notificationStr;
                // Next is enabled and Cancel disabled only on this success path. With the
                // ContinueEx setting on, the wizard moves to PConvert without waiting for a click.
                btnNext.Enabled = true;
                btnCancel.Enabled = false;
                if (DanaToAmoozyar2.Properties.Settings.Default.ContinueEx)
                    btnNext_Click(null, null);
            }
        }

        /// <summary>
        /// Restores the backup at fileName into dbName, replacing any database of that name, with
        /// its files moved to PreJobs.FindDataBasesPath(). It returns false only if SqlRestore
        /// throws; exceptions from ReadFileList or KillAllProcesses reach the caller.
        /// </summary>
        private bool CreateAmoozeshiDB(string conserverName, string dbName, string fileName)
        {
            Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server();
            server.ConnectionContext.ConnectionString = @"server=" + conserverName + "; user id=sa; pwd=YOUR_PASSWORD; Trusted_Connection=True;";
            SqlConnection connection = new SqlConnection(@"server=" + conserverName + "; user id=sa; pwd=YOUR_PASSWORD; Trusted_Connection=True;" + "database=" + dbName + ";");
            // The connection is never opened; it only parses the connection string to give the
            // database name, which equals dbName.
            string restoreDB = connection.Database;

            var bkpDevice = new BackupDeviceItem(fileName, DeviceType.File);
            var restore = new Restore()
            {
                NoRecovery = false,
                Action = RestoreActionType.Database,
                ReplaceDatabase = true
            };
            restore.Devices.Add(bkpDevice);
            restore.Database = restoreDB;
            var dtlstFiles = restore.ReadFileList(server);
            string logicalDataFileName = "";
            string logicalLogFileName = "";
            // Logical names are read only when the backup lists exactly two files, the first taken
            // as data and the second as log; otherwise both stay empty.
            if (dtlstFiles.Rows.Count == 2)
            {
                logicalDataFileName = dtlstFiles.Rows[0]["LogicalName"].ToString();
                logicalLogFileName = dtlstFiles.Rows[1]["LogicalName"].ToString();
            }

            // For dbName Amoozeshi_5 this gives Amoozeshi_5.mdf and Amoozeshi_5_log.ldf directly
            // under the found path.
            restore.RelocateFiles.Add(new RelocateFile(logicalDataFileName, PreJobs.FindDataBasesPath() + dbName + ".mdf"));
            restore.RelocateFiles.Add(new RelocateFile(logicalLogFileName, PreJobs.FindDataBasesPath() + dbName + "_log" + ".ldf"));

            // Ends other sessions on the target database so they cannot block replacing it.
            server.KillAllProcesses(restoreDB);
            try
            {
                restore.SqlRestore(server);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Also called directly with null arguments from Execute when ContinueEx is set.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.Hide();
            fMainForm.PConvert.Show();
        }
    }
}
