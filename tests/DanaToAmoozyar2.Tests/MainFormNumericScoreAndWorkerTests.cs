/*
 * Runs the main form's transfer worker and checks the numeric-score course tables, the Amoozyar
 * target cascade and the teacher lists. The worker tests post the same argument list the send
 * button builds, straight to RunWorkerAsync. They then pump this thread's message loop until
 * RunWorkerCompleted fires and check the result string, the message-box captions, the progress bar
 * and the transfer counters. Other tests call private handlers by reflection. Where a path needs a
 * database, its connection string is pointed at NoServer, and the expected SqlException shows
 * which database that path reads. Each changed connection string is saved first and put back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;
using PajooheshConvert;
using Xunit;
using static DanaToAmoozyar2.Tests.MainFormTests;
using static DanaToAmoozyar2.Tests.WizardTests;

namespace DanaToAmoozyar2.Tests
{
    /// <summary>
    /// The numeric scores of the main form, the shared worker and its reports and the teacher
    /// lists.
    /// </summary>
    public class MainFormNumericScoreAndWorkerTests
    {
        /// <summary>
        /// A connection string the tests expect to fail within its short timeout; a SqlException
        /// then proves the code path reached the database.
        /// </summary>
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=Amoozyar_2;User ID=sa;Password=1;Connect Timeout=3";
        /// <summary>
        /// Caption of the result message box that every successful run ends with.
        /// </summary>
        private const string Report = "گزارش نتیجه انتقال";

        /// <summary>
        /// Builds an int-valued list with each value's text as its caption, passed through
        /// Both.AddEmptyRow. The tests treat index 1 as the first real value and binding as
        /// selecting the empty choice.
        /// </summary>
        private static DataTable List(string valueName, params int[] values)
        {
            var list = new DataTable();
            list.Columns.Add(valueName, typeof(int));
            list.Columns.Add("Caption", typeof(string));
            foreach (int value in values)
                list.Rows.Add(value, value.ToString());
            return Both.AddEmptyRow(list);
        }

        /// <summary>
        /// A course tab laid out as PrepareCourseTables lays it: check box, base, student, father's
        /// name, family name, then the code and score of each selected group.
        /// </summary>
        private static TabControl CourseTabs(params object[] score)
        {
            // With adding rows turned off, the grid holds only the one data row and no new-row
            // placeholder that a loop over Rows would meet.
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewCheckBoxColumn());
            foreach (var name in new[] { "Base", "Student", "FName", "Family", "Code", "Score" })
                grid.Columns.Add(name, name);
            // Six fixed cells (the check, a null base, the student code kept as text so its
            // leading zeros stay, two names, group code 1) followed by the score values.
            // CourseTabs(15.5) fills all seven columns.
            grid.Rows.Add(new object[] { true, null, "0012345678", "علی", "رضایی", 1 }.Concat(score).ToArray());
            var page = new TabPage();
            page.Controls.Add(grid);
            var tabs = new TabControl();
            tabs.TabPages.Add(page);
            return tabs;
        }

        /// <summary>
        /// Same order as the send button posts it: mode, courses, course dialog, groups, serial 12,
        /// tabs, and false as the seventh element.
        /// </summary>
        private static List<object> Post(frmDanaToAmoozyar2 form, object mode, List<int> courses, List<long> groups, TabControl tabs)
        {
            return new List<object> { mode, courses, Field<frmCourses>(form, "frmSelectCourse"), groups, 12L, tabs, false };
        }

        /// <summary>
        /// Runs start on this thread's message loop until the form's worker has ended and its
        /// completion has run, closing each message box; hands back how the run ended.
        /// </summary>
        private static RunWorkerCompletedEventArgs Run(frmDanaToAmoozyar2 form, Action start, out List<string> captions)
        {
            // BackgroundWorker raises ProgressChanged and RunWorkerCompleted through the
            // SynchronizationContext current at RunWorkerAsync. With a
            // WindowsFormsSynchronizationContext installed, they are posted to this thread, where
            // DoEvents runs them.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var worker = Field<BackgroundWorker>(form, "transferWorker");
            RunWorkerCompletedEventArgs ended = null;
            // Removed in finally so later runs on the same worker do not write to this run's
            // variable.
            RunWorkerCompletedEventHandler seen = (s, e) => ended = e;
            worker.RunWorkerCompleted += seen;
            try
            {
                captions = CloseMessageBoxes(() =>
                {
                    start();
                    // The 60-second limit stops the loop; if it passes, ended stays null and
                    // Assert.NotNull fails instead of the test hanging.
                    DateTime until = DateTime.Now.AddSeconds(60);
                    while (ended == null && DateTime.Now < until)
                    {
                        // DoEvents dispatches the posted callbacks and lets CloseMessageBoxes
                        // close each box; the short sleep keeps the loop from spinning.
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                });
            }
            finally
            {
                worker.RunWorkerCompleted -= seen;
                SynchronizationContext.SetSynchronizationContext(context);
            }
            Assert.NotNull(ended);
            return ended;
        }

        [Fact]
        public void TransferButtonRunsTheNumericModeToItsReport()
        {
            var form = OpenMainForm();
            var progress = Field<ProgressService.frmProgressBar>(form, "frmProgressBar");
            try
            {
                // Nonzero starting counters let the test see the click empty them before the run
                // starts.
                LinqDana.TransferManagerDabestan.Inserted = 4;
                LinqDana.TransferManagerDabestan.StdNotFound = true;
                List<string> captions;
                var ended = Run(form, () => Call(form, "BtnTransfer_Click", null, EventArgs.Empty), out captions);

                Assert.Null(ended.Error);
                // The result matches what the theory gets for the "Desc" mode.
                Assert.Equal("WinDabestan", ended.Result);
                // The photo question, then the report of the counters that the click emptied.
                Assert.Equal(new[] { "انتقال تصاویر", Report }, captions);
                Assert.Equal(0, LinqDana.TransferManagerDabestan.Inserted);
                Assert.False(LinqDana.TransferManagerDabestan.StdNotFound);
                Assert.False(progress.Visible);
                // The numeric tabs were built again from the (empty) course list.
                Assert.True(Field<CheckBox>(form, "chkNumericSelectAll").Checked);
                Assert.True(Field<Button>(form, "btnTransferNumericScores").Enabled);
            }
            finally
            {
                progress.Hide();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void WorkerSendsTheCoursesOfTheTabsAndItsProgressReachesTheWindow()
        {
            var form = OpenMainForm();
            var progress = Field<ProgressService.frmProgressBar>(form, "frmProgressBar");
            try
            {
                progress.Show();
                // One course whose groups are all unselected: nothing is written.
                var groups = new List<long> { -1, -1, -1 };
                List<string> captions;
                // One course (7) whose three groups are all unselected, with a tab holding a score
                // of 15.5.
                var ended = Run(form, () => Field<BackgroundWorker>(form, "transferWorker").RunWorkerAsync(Post(form, "Desc", new List<int> { 7 }, groups, CourseTabs(15.5))), out captions);

                Assert.Null(ended.Error);
                Assert.Equal("WinDabestan", ended.Result);
                Assert.Equal(new[] { Report }, captions);
                // One course plus one gives a maximum of 2.
                Assert.Equal(2, progress.Maximum);
                Assert.False(progress.Visible);
                // Unselected groups (-1) are left as they are; only a 0 group is looked up in the
                // target.
                Assert.Equal(new long[] { -1, -1, -1 }, groups);
            }
            finally
            {
                progress.Hide();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        /// <summary>
        /// Each posted mode string is paired with the result the completion handler receives and
        /// reports.
        /// </summary>
        [Theory]
        [InlineData("Desc", "WinDabestan")]
        [InlineData("EnterGroup", "Dabestan")]
        [InlineData("D3", "G_H_O")]
        [InlineData("D1", "AmoozyarAzo2")]
        [InlineData("Accept", "Azo2Dabestan")]
        [InlineData("Ok2Scor2", "Azo2")]
        public void EveryPostedModeEndsInTheReportOfTheCountersItFills(string mode, string report)
        {
            var form = OpenMainForm();
            var progress = Field<ProgressService.frmProgressBar>(form, "frmProgressBar");
            try
            {
                progress.Show();
                List<string> captions;
                // No courses, one unselected group and no tabs: no database work, and the bar's
                // maximum is 0 + 1 = 1.
                var ended = Run(form, () => Field<BackgroundWorker>(form, "transferWorker").RunWorkerAsync(Post(form, mode, new List<int>(), new List<long> { -1 }, new TabControl())), out captions);

                Assert.Null(ended.Error);
                Assert.Equal(report, ended.Result);
                Assert.Equal(new[] { Report }, captions);
                // Every mode's first report set the bar to its step count, courses + 1.
                Assert.Equal(1, progress.Maximum);
                Assert.False(progress.Visible);
            }
            finally
            {
                progress.Hide();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void FailedOrCancelledRunShowsNoReportAndClosesTheProgress()
        {
            var form = OpenMainForm();
            var progress = Field<ProgressService.frmProgressBar>(form, "frmProgressBar");
            string connection = Generals.DbGeneral.AmooozyarDbConStr;
            // Only the Amoozyar database fails here, so the group lookup is the first thing that
            // can throw.
            Generals.DbGeneral.AmooozyarDbConStr = NoServer;
            try
            {
                // A group that the target does not have yet is looked up there first.
                progress.Show();
                List<string> captions;
                var ended = Run(form, () => Field<BackgroundWorker>(form, "transferWorker").RunWorkerAsync(Post(form, "Desc", new List<int> { 7 }, new List<long> { 0 }, CourseTabs(15.5))), out captions);
                // The worker's exception reaches the test through
                // RunWorkerCompletedEventArgs.Error, not as a throw on this thread.
                Assert.IsAssignableFrom<SqlException>(ended.Error);
                Assert.Empty(captions);
                Assert.False(progress.Visible);

                // A course without its tab fails before anything is sent.
                progress.Show();
                ended = Run(form, () => Field<BackgroundWorker>(form, "transferWorker").RunWorkerAsync(Post(form, "Ok2Scor2", new List<int> { 7 }, new List<long> { -1 }, new TabControl())), out captions);
                // This is the exception that indexing an empty TabPages collection raises; course
                // 7 has no page in the empty TabControl.
                Assert.IsType<ArgumentOutOfRangeException>(ended.Error);
                Assert.Empty(captions);
                Assert.False(progress.Visible);

                // A cancelled run has no result to read.
                progress.Show();
                // Reading Result from cancelled event args throws, so the handler finishing here
                // shows it checks for cancellation before reading the result.
                captions = CloseMessageBoxes(() => Call(form, "TransferWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, true)));
                Assert.Empty(captions);
                Assert.False(progress.Visible);
                // The bar is hidden, not disposed, so the same instance can be shown again by the
                // next run.
                Assert.False(progress.IsDisposed);

                // Closing for an application exit is not turned into hiding.
                var exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
                Call(progress, "frmProgressBar_FormClosing", null, exit);
                Assert.False(exit.Cancel);
            }
            finally
            {
                Generals.DbGeneral.AmooozyarDbConStr = connection;
                progress.Hide();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void CourseTablesAreBuiltFromTheCourseListAndReadFromThePrimaryDatabase()
        {
            var form = OpenMainForm();
            var source = Field<TabControl>(form, "tabNumericSourceCourses");
            var showAll = Field<CheckBox>(form, "chkNumericSelectAll");
            string connection = Generals.DbGeneral.PrimaryDanaDbConStr;
            Generals.DbGeneral.PrimaryDanaDbConStr = NoServer;
            try
            {
                // A leftover page proves that PrepareCourseTables clears the old tabs before
                // building new ones.
                source.TabPages.Add(new TabPage());
                form.SelectedCourse = new List<int>();
                // With an empty course list, no tabs are built, the transfer button is enabled and
                // select-all is checked.
                Call(form, "PrepareCourseTables");
                Assert.Equal(0, source.TabPages.Count);
                Assert.True(Field<Button>(form, "btnTransferNumericScores").Enabled);
                Assert.True(showAll.Checked);

                // The menu ticks the rows of the course tab shown.
                var tabs = CourseTabs(15.5);
                var page = tabs.TabPages[0];
                var grid = (DataGridView)page.Controls[0];
                // Starting unticked makes the check-all menu's change visible.
                grid.Rows[0].Cells[0].Value = false;
                source.TabPages.Add(page);
                source.SelectedTab = page;
                // The menu handlers act on column 0 of the grid on the selected tab.
                Call(form, "NumericCheckAllMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(true, grid.Rows[0].Cells[0].Value);
                Call(form, "NumericUncheckAllMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(false, grid.Rows[0].Cells[0].Value);

                // A course's scores come from the primary-school Dana database, which is not here.
                form.SelectedCourse = new List<int> { 7 };
                // Course 7 needs its scores from the primary database, whose connection is set to
                // fail.
                Assert.ThrowsAny<SqlException>(() => Call(form, "PrepareCourseTables"));
            }
            finally
            {
                Generals.DbGeneral.PrimaryDanaDbConStr = connection;
                form.SelectedCourse = new List<int>();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void AmoozyarCascadeResetsBelowTheEmptyChoiceAndReadsTheTargetOtherwise()
        {
            var form = OpenMainForm();
            // The grade of the form leaves no numeric tab: it is put back as a primary school has it.
            Field<TabControl>(form, "tabVariz").TabPages.Add(Field<TabPage>(form, "tabGG"));
            var years = Field<ComboBox>(form, "cbPGNConfirmGhTalarYear");
            var grades = Field<ComboBox>(form, "cbNumericTargetGrade");
            var levels = Field<ComboBox>(form, "cbNumericTargetLevel");
            var groups = Field<Button>(form, "btnNumericExamGroups");
            var transfer = Field<Button>(form, "btnTransferNumericScores");
            string connection = Generals.DbGeneral.AmooozyarDbConStr;
            Generals.DbGeneral.AmooozyarDbConStr = NoServer;
            try
            {
                // Turned on first so the test proves that binding the year list turns them off.
                grades.Enabled = levels.Enabled = transfer.Enabled = true;
                years.DataSource = List("Serial", 3);
                Assert.False(grades.Enabled);
                Assert.False(levels.Enabled);
                Assert.False(transfer.Enabled);

                // A level chosen opens the exam-group picker; none closes it.
                groups.Enabled = true;
                levels.DataSource = List("Serial", 9);
                // With no level selected, the picker goes off; index 1 (level 9) turns it back on.
                levels.SelectedIndex = -1;
                Assert.False(groups.Enabled);
                levels.SelectedIndex = 1;
                Assert.True(groups.Enabled);

                // A real year reads the target's grades from the Amoozyar database, which is set
                // to fail.
                Assert.ThrowsAny<SqlException>(() => years.SelectedIndex = 1);
            }
            finally
            {
                Generals.DbGeneral.AmooozyarDbConStr = connection;
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void TeacherListsFollowTheYearAndComeFromTheDanaOfTheGrade()
        {
            var form = OpenMainForm();
            var years = Field<ComboBox>(form, "cbDHPYearTalar");
            var periods = Field<ComboBox>(form, "cbTeacherSourcePeriod");
            var teachers = Field<DataGridView>(form, "dgvSourceTeachers");
            var amoozyarYears = Field<ComboBox>(form, "cbDAmoozerPishBinyTalaar");
            string high = Generals.DbGeneral.HighDanaDbConStr, guide = Generals.DbGeneral.GuideDanaDbConStr, amoozyar = Generals.DbGeneral.AmooozyarDbConStr;
            Generals.DbGeneral.HighDanaDbConStr = Generals.DbGeneral.GuideDanaDbConStr = Generals.DbGeneral.AmooozyarDbConStr = NoServer;
            // The DAL connection is rebuilt from this server name, so reads through GeneralDAL
            // reach a server the test expects to fail.
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();
            try
            {
                periods.Enabled = teachers.Enabled = true;
                // Binding selects the empty row, so the periods and teachers go off; index 1 is
                // year 1402.
                years.DataSource = List("ID", 1402);
                Assert.False(periods.Enabled);
                Assert.False(teachers.Enabled);

                // The periods of a year come from the Dana of the grade: the high school's, the
                // guidance school's, or the work database.
                foreach (var grade in new[] { Global.DanaAppGrades.SchoolR, Global.DanaAppGrades.DanaG, Global.DanaAppGrades.Dana })
                {
                    Global.WhichGrade = grade;
                    // Resetting to the empty row makes each move to index 1 a real change, so the
                    // handler runs for every grade.
                    years.SelectedIndex = 0;
                    Assert.ThrowsAny<SqlException>(() => years.SelectedIndex = 1);
                }

                // Pre-university teachers are read from the work database, like its periods.
                Global.WhichGrade = Global.DanaAppGrades.دوره_پیش_دانشگاهی;
                // The handler is called directly with the period combo as sender. Because the read
                // fails, the teacher grid stays off.
                Assert.ThrowsAny<SqlException>(() => Call(form, "TeacherPeriod_SelectedIndexChanged", periods, EventArgs.Empty));
                Assert.False(teachers.Enabled);

                // The Amoozyar staff of a year, for the high and guidance schools.
                Global.WhichGrade = Global.DanaAppGrades.DanaG;
                amoozyarYears.DataSource = List("Serial", 3);
                // Choosing an Amoozyar year reads its staff from the Amoozyar database, which is
                // set to fail.
                Assert.ThrowsAny<SqlException>(() => amoozyarYears.SelectedIndex = 1);
            }
            finally
            {
                Generals.DbGeneral.HighDanaDbConStr = high;
                Generals.DbGeneral.GuideDanaDbConStr = guide;
                Generals.DbGeneral.AmooozyarDbConStr = amoozyar;
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void BothScoreSendSkipsUnselectedGroupsAndFindsTheGroupOfANewOneInTheTarget()
        {
            // The course grid is used on its own, without a form.
            var grid = (DataGridView)CourseTabs(15.5).TabPages[0].Controls[0];
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();
            Both.PrepareTransfer();
            var unused = new List<long> { -1, -1 };
            // Course 101 with serial 12 and only unselected groups: the group list stays unchanged
            // and the counters sum to zero.
            Both.TransferCourseScores(101, "ریاضی", unused, 12, grid, true);
            Assert.Equal(new long[] { -1, -1 }, unused);
            Assert.Equal(0, Both.Inserted + Both.Updated + Both.Exist);

            // Group 0 is looked up in the target database, so the send reaches the failing server.
            Assert.ThrowsAny<SqlException>(() => Both.TransferCourseScores(101, "ریاضی", new List<long> { 0 }, 12, grid, true));
        }
    }
}
