/*
 * Builds wizard pages without running their own constructors, then drives their private handlers
 * by reflection. FirstPage allocates the first page uninitialized, runs only the frmWizard base
 * constructor and InitializeComponent, and attaches Page1, Page25 and Page3. DataFilePage does the
 * same for a file page, with a hand-made text box. CloseMessageBoxes closes modal boxes from a UI
 * timer, so handlers that show them still return.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;
using Microsoft.Win32;
using PajooheshConvert;
using Xunit;
using static DanaToAmoozyar2.Tests.MainFormTests;

namespace DanaToAmoozyar2.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// The first page as its constructor leaves it once the transfer-info file has been read:
        /// the test sets the school itself, since no such file is made here. The data-file and
        /// backup-file pages are left out: their file dialogs' filters are hidden strings, which
        /// a dialog refuses.
        /// </summary>
        private static IFrmP0 FirstPage(Global.DanaAppGrades grade)
        {
            Global.SetSchool((short)grade, true, new[] { 11240 });
            // GetUninitializedObject runs no constructor or field initializer, so every field
            // stays default until set below.
            var page = (IFrmP0)FormatterServices.GetUninitializedObject(typeof(IFrmP0));
            // Invoking the base constructor on the existing instance runs only frmWizard's setup,
            // not IFrmP0's.
            typeof(frmWizard).GetConstructor(Type.EmptyTypes).Invoke(page, null);
            Invoke(page, "InitializeComponent");
            page.Page1 = new IFrmP1(page);
            page.Page25 = new IFrmP25(page);
            page.Page3 = new IFrmP3(page);
            return page;
        }

        private static void Invoke(object owner, string method, params object[] args)
        {
            // Unlike Call, this does not unwrap, so an exception from the handler arrives as
            // TargetInvocationException.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Runs the action, closing each message box it shows; returns their captions.</summary>
        internal static List<string> CloseMessageBoxes(Action action)
        {
            var captions = new List<string>();
            // A Forms timer ticks on the UI thread's message loop, and that loop keeps running
            // while a modal box is shown.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The list is snapshotted first because closing a form changes
                // Application.OpenForms during enumeration.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return captions;
        }

        [Fact]
        public void SavedConnectionIsReadBackIntoTheFirstPage()
        {
            var page = FirstPage(Global.DanaAppGrades.HighVaSampad);
            RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DanaToAmoozyar");
            key.SetValue("Server", "SCHOOLPC\\SQL2008");
            key.SetValue("user", "admin");
            key.SetValue("Password", "123456");
            key.SetValue("Scheme", "Amoozyar_2_School");

            Invoke(page, "LoadConnectionSettings");

            Assert.Equal("SCHOOLPC\\SQL2008", Field<TextBox>(page, "txtServer").Text);
            Assert.Equal("admin", Field<TextBox>(page, "txtUsername").Text);
            Assert.Equal("Amoozyar_2_School", Field<TextBox>(page, "txtDatabase").Text);
        }

        [Fact]
        public void NextWithNoServerListeningShowsTheConnectionErrorAndStaysOnThePage()
        {
            var page = FirstPage(Global.DanaAppGrades.HighVaSampad);
            Field<TextBox>(page, "txtServer").Text = "127.0.0.1,1";
            Field<TextBox>(page, "txtDatabase").Text = "Amoozyar_2";

            // The handler tries to connect to a port with no listener. The resulting box is closed
            // and its caption recorded.
            var captions = CloseMessageBoxes(() => Invoke(page, "btnNext_Click", null, EventArgs.Empty));

            // Exactly one box is shown, with this caption.
            Assert.Equal(new[] { "استثنا" }, captions);
            Assert.False(page.Page1.Visible);
            Assert.Equal("", GeneralDAL.Exeption);
        }

        [Fact]
        public void SchoolTypeOfTheFirstChoicePageSetsTheGradeItsEntryNames()
        {
            // The first page builds the choice page, whose selector starts on its first entry, the
            // guidance schools.
            var page = FirstPage(Global.DanaAppGrades.RaahnamaVirtual);
            Assert.Equal(Global.DanaAppGrades.RaahnamaVirtual, Global.WhichGrade);
            // Index 1 of the school-type selector switches the grade to Primary.
            Field<ComboBox>(page.Page1, "cmbSchoolType").SelectedIndex = 1;
            Assert.Equal(Global.DanaAppGrades.Primary, Global.WhichGrade);
        }

        /// <summary>
        /// The data-file page as its constructor would leave it, but for the file dialogs, whose
        /// filters are hidden strings.
        /// </summary>
        private static FileSourcePage DataFilePage(IFrmP0 host)
        {
            var page = (FileSourcePage)FormatterServices.GetUninitializedObject(typeof(FileSourcePage));
            typeof(frmWizard).GetConstructor(Type.EmptyTypes).Invoke(page, null);
            SetField(page, "txtDATPath", new TextBox());
            // One empty name stands for no chosen file until the path handler sets one.
            SetField(page, "selectedFileNames", new[] { "" });
            // InitializeComponent is not run on this page, so the text handler is attached by
            // hand.
            Field<TextBox>(page, "txtDATPath").TextChanged += (s, e) => Invoke(page, "txtDATPath_TextChanged", s, e);
            host.Page2 = page;
            return page;
        }

        [Fact]
        public void APathTypedOnTheDataFilePageIsTheOneThatIsConverted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DanaFiles");
            Directory.CreateDirectory(folder);
            // An empty file is enough, since only its name and place are used.
            File.WriteAllText(Path.Combine(folder, "STUDENT.DAT"), "");

            // A library grade converts the files of a folder, the others the files chosen.
            var host = FirstPage(Global.DanaAppGrades.KetabKhanehDore2);
            var page = DataFilePage(host);
            SetField(page, "isFromFloppyDisk", false);
            var path = Field<TextBox>(page, "txtDATPath");
            path.Text = folder;
            // For this grade the typed folder's files become Page25's data files, here its single
            // file.
            Assert.Equal(new[] { Path.Combine(folder, "STUDENT.DAT") }, host.Page25.DataFiles);

            // For this grade the typed path itself becomes the chosen file name.
            Global.WhichGrade = Global.DanaAppGrades.workersAgent;
            path.Text = Path.Combine(folder, "STUDENT.DAT");
            Assert.Equal(new[] { Path.Combine(folder, "STUDENT.DAT") }, page.FileNames);
            Assert.True(Field<Button>(page, "btnNext").Enabled);
            path.Text = "";
            // Clearing the path disables Next.
            Assert.False(Field<Button>(page, "btnNext").Enabled);
        }

        [Fact]
        public void ConversionStartsByCreatingTheWorkDatabaseAndStopsAtTheServer()
        {
            var page = FirstPage(Global.DanaAppGrades.workersAgent);
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();

            // Execute runs on the calling thread, so the connection failure surfaces here as
            // SqlException.
            Assert.ThrowsAny<SqlException>(() => page.Page3.Execute());
            // The progress message is written before the database is created, so it remains after
            // the failure.
            Assert.Equal("پایگاه داده مورد نظر در حال ایجاد است", Field<RichTextBox>(page.Page3, "rtTxtMsg").Text);
            page.Page3.Hide();
        }
    }
}
