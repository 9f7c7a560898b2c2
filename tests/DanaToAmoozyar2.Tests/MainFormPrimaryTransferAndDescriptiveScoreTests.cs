/*
 * Drives the main form's primary-school transfer and descriptive-score controls through their
 * handlers, checking which controls each choice turns on or off and how far each action runs. A
 * test that would reach a database first points the connection string it uses at NoServer and
 * expects a SqlException. Its finally block restores that string and, where a handler may have
 * changed it, the form's cursor. The descriptive-score tests prepare the form with
 * ChooseDescriptiveLevel and the form's SelectedCourse and SelectedExamGroups lists. They then
 * turn form.Enabled off and on again, which makes the form rebuild its descriptive source-course
 * tabs. Each test hides the form it opened before it ends.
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
using PajooheshConvert;
using Xunit;
using static DanaToAmoozyar2.Tests.MainFormTests;
using static DanaToAmoozyar2.Tests.WizardTests;

namespace DanaToAmoozyar2.Tests
{
    /// <summary>
    /// The primary-school transfers of the main form (students into a class, courses, teachers)
    /// and its descriptive scores.
    /// </summary>
    public class MainFormPrimaryTransferAndDescriptiveScoreTests
    {
        /// <summary>
        /// A loopback address on port 1 with a three-second connect timeout, so a query sent to it
        /// fails with a SqlException after at most that wait.
        /// </summary>
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=Dana_1;User ID=sa;Password=1;Connect Timeout=3";

        /// <summary>
        /// The value column takes the name passed in because each combo binds to a different value
        /// member. Value 0 gets an empty title and every other value gets a fixed prefix followed
        /// by its number, so List("Serial", 0, 12) gives the rows (0, "") and (12, prefix + "12").
        /// </summary>
        private static DataTable List(string valueName, params long[] values)
        {
            var table = new DataTable();
            table.Columns.Add(valueName, typeof(long));
            table.Columns.Add("Title", typeof(string));
            foreach (long value in values)
                table.Rows.Add(value, value == 0 ? "" : "گزینه " + value);
            return table;
        }

        /// <summary>
        /// Chooses level 12 of the descriptive scores, enables the course and group buttons and
        /// marks the group picker as shown for that level.
        /// </summary>
        private static void ChooseDescriptiveLevel(frmDanaToAmoozyar2 form)
        {
            var levels = Field<ComboBox>(form, "cbDescriptiveTargetLevel");
            levels.DataSource = List("Serial", 0, 12);
            levels.Enabled = true;
            // Index 1 is the row with serial 12, because index 0 is the row of value 0.
            levels.SelectedIndex = 1;
            Field<Button>(form, "btnDescriptiveSelectCourses").Enabled = true;
            // The serial is passed as 12L so that it has the same long type as the Serial column
            // of the level list.
            SetField(Field<ExamGroupSelectionWinDabestan>(form, "frmWinExamGroupSelectionDabestan"), "tghSerial", 12L);
        }

        [Fact]
        public void ChoosingTheEmptyYearOfTheClassTransferResetsTheListsBelowIt()
        {
            var form = OpenMainForm();
            var below = new[] { "cbPrimaryStudentTargetGrade", "cbPrimaryStudentTargetLevel", "cbPrimaryStudentTargetClass" }.Select(n => Field<ComboBox>(form, n)).ToList();
            var students = Field<DataGridView>(form, "dgvPrimaryTargetStudents");
            below.ForEach(c => c.Enabled = true);
            students.Enabled = true;

            // Binding a new source selects its first row, which is the empty row added by
            // AddEmptyRow. The year handler then sees the empty choice and disables the three
            // lists and the grid.
            Field<ComboBox>(form, "cbPGNGradYear").DataSource = Both.AddEmptyRow(List("Serial", 3));

            Assert.All(below, c => Assert.False(c.Enabled));
            Assert.False(students.Enabled);
            form.Hide();
        }

        [Fact]
        public void TheClassTransferTakesTheStudentsTickedOnTheSourceGrid()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Primary;
            ShowPage(form, "tabGH");
            var students = Field<DataGridView>(form, "dgvPrimarySourceStudents");
            students.Enabled = true;
            students.DataSource = new[] { new { NationalCode = 1234567890L, FirstName = "علی", LastName = "رضایی" } }.ToList();
            Field<DataGridView>(form, "dgvPrimaryTargetStudents").Enabled = true;
            var transfer = Field<Button>(form, "buttonTransfer");

            // With no student ticked, the click raises exactly one message box, with the caption
            // given here, and nothing reaches the database.
            Assert.Equal(new[] { "اطلاعیه" }, CloseMessageBoxes(() => transfer.PerformClick()));

            string connection = Generals.DbGeneral.AmooozyarDbConStr;
            // The work connection is redirected only after the first click, so that only the click
            // with a ticked student sends a query.
            Generals.DbGeneral.AmooozyarDbConStr = NoServer;
            try
            {
                // The check-all button ticks the single row of the source grid.
                Field<Button>(form, "btnPrimarySourceStudentsCheckAll").PerformClick();
                // The ticked student is looked up in the class chosen on the target side.
                Assert.ThrowsAny<SqlException>(() => transfer.PerformClick());
            }
            finally
            {
                Generals.DbGeneral.AmooozyarDbConStr = connection;
                // The default cursor is put back because the interrupted handler may have left
                // another one.
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void TransferButtonsFollowBothOfTheirGrids()
        {
            var form = OpenMainForm();
            // Each set names a transfer button, its source grid and its target grid. The button is
            // on only while both grids are enabled: enabling the source alone leaves it off,
            // adding the target turns it on, and disabling the source turns it off again.
            foreach (var set in new[] { new[] { "btnTransferPrimaryCourses", "dgvPrimarySourceCourses", "dgvPrimaryTargetCourses" }, new[] { "btnTransferPrimaryTeachers", "dgvPrimarySourceTeachers", "dgvPrimaryTargetTeachers" } })
            {
                var button = Field<Button>(form, set[0]);
                Field<DataGridView>(form, set[1]).Enabled = true;
                Assert.False(button.Enabled);
                Field<DataGridView>(form, set[2]).Enabled = true;
                Assert.True(button.Enabled);
                Field<DataGridView>(form, set[1]).Enabled = false;
                Assert.False(button.Enabled);
            }
            form.Hide();
        }

        [Fact]
        public void CourseAndTeacherTransfersPassTheirGateAndStopAtTheHiddenColumnOfATickedRow()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Primary;
            foreach (var set in new[] { new[] { "tabGHTalar", "dgvPrimarySourceCourses", "dgvPrimaryTargetCourses", "btnTransferPrimaryCourses" },
                                        new[] { "tabGHDabestan", "dgvPrimarySourceTeachers", "dgvPrimaryTargetTeachers", "btnTransferPrimaryTeachers" } })
            {
                // The page is shown before its grids and button are used, as in the other tests of
                // this file.
                ShowPage(form, set[0]);
                var grid = Field<DataGridView>(form, set[1]);
                grid.Enabled = true;
                Field<DataGridView>(form, set[2]).Enabled = true;
                // Two blank rows let row 1 be ticked while row 0 stays clear.
                grid.Rows.Add(2);
                var button = Field<Button>(form, set[3]);

                // Nothing ticked: the scan gives -1 and the handler returns before any write.
                Assert.Empty(CloseMessageBoxes(() => button.PerformClick()));

                // A ticked row: the scan reads the code from a column whose name is a hidden
                // string, which no list has.
                grid.Rows[1].Cells[0].Value = true;
                // Indexing a DataGridView row's cells by a column name that the grid does not have
                // throws ArgumentException. This happens before any write.
                Assert.Throws<ArgumentException>(() => button.PerformClick());
            }
            form.Cursor = Cursors.Default;
            form.Hide();
        }

        [Fact]
        public void ChoosingTheEmptyYearOfTheDanaScoreListsResetsPeriodAndGrade()
        {
            var form = OpenMainForm();
            // Each set holds a year combo, the period combo, grade combo and course button below
            // it, and the page they sit on. The first set covers descriptive scores and the second
            // numeric scores.
            foreach (var set in new[] { new[] { "cbPGradFarmN", "cbDescriptiveSourcePeriod", "cbDescriptiveSourceGrade", "btnDescriptiveSelectCourses", "tabGHDabestanTalar" }, new[] { "cbPGNDabestanGheleYearFarm", "cbNumericSourcePeriod", "cbNumericSourceGrade", "btnNumericSelectCourses", "tabGG" } })
            {
                ShowPage(form, set[4]);
                Field<ComboBox>(form, set[1]).Enabled = true;
                Field<ComboBox>(form, set[2]).Enabled = true;
                Field<Button>(form, set[3]).Enabled = true;

                // The empty row comes first, so binding selects it, and the year handler turns off
                // the period, the grade and the course button.
                Field<ComboBox>(form, set[0]).DataSource = Both.AddEmptyRow(List("ID", 1402));

                Assert.False(Field<ComboBox>(form, set[1]).Enabled);
                Assert.False(Field<ComboBox>(form, set[2]).Enabled);
                Assert.False(Field<Button>(form, set[3]).Enabled);
            }
            form.Hide();
        }

        [Fact]
        public void TheExamGroupButtonFollowsTheAmoozyarLevelOfTheDescriptiveScores()
        {
            var form = OpenMainForm();
            var levels = Field<ComboBox>(form, "cbDescriptiveTargetLevel");
            var groups = Field<Button>(form, "btnDescriptiveExamGroups");
            levels.DataSource = List("Serial", 0, 12);
            levels.Enabled = true;
            // The groups button is on only while the level combo is enabled and a non-empty level
            // is chosen. Serial 12 turns it on, the row of value 0 turns it off, and disabling the
            // combo turns it off even with 12 still chosen.
            levels.SelectedIndex = 1;
            Assert.True(groups.Enabled);
            levels.SelectedIndex = 0;
            Assert.False(groups.Enabled);
            levels.SelectedIndex = 1;
            levels.Enabled = false;
            Assert.False(groups.Enabled);
            form.Hide();
        }

        [Fact]
        public void NoDescriptiveTabsAreBuiltWithoutACourseOrAGroup()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabGHDabestanTalar");
            ChooseDescriptiveLevel(form);
            var transfer = Field<Button>(form, "btnTransferDescriptiveScores");
            transfer.Enabled = true;

            // This gives a real group but no chosen course.
            form.SelectedExamGroups = new List<long> { 5, -1, -1 };
            // Turning Enabled off and on again is what makes the form rebuild the tabs from the
            // current course and group lists.
            form.Enabled = false;
            form.Enabled = true;
            Assert.Empty(Field<TabControl>(form, "tabDescriptiveSourceCourses").TabPages);
            Assert.False(transfer.Enabled);

            form.SelectedCourse = new List<int> { 101 };
            // A list made only of -1 entries counts as no group, so a course on its own builds no
            // tab either.
            form.SelectedExamGroups = new List<long> { -1, -1, -1 };
            form.Enabled = false;
            form.Enabled = true;
            Assert.Empty(Field<TabControl>(form, "tabDescriptiveSourceCourses").TabPages);
            Assert.False(transfer.Enabled);
            form.Hide();
        }

        [Fact]
        public void TheDescriptiveTabsOfAChosenCourseAreReadFromThePrimaryDatabase()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Primary;
            string connection = Generals.DbGeneral.PrimaryDanaDbConStr;
            Generals.DbGeneral.PrimaryDanaDbConStr = NoServer;
            try
            {
                ShowPage(form, "tabGHDabestanTalar");
                ChooseDescriptiveLevel(form);
                form.SelectedCourse = new List<int> { 101 };
                form.SelectedExamGroups = new List<long> { 5, -1, -1 };
                form.Enabled = false;

                // Re-enabling the form reads the tabs of course 101 from the primary Dana
                // database, which is NoServer here. No tab is left behind when that read fails.
                Assert.ThrowsAny<SqlException>(() => form.Enabled = true);
                Assert.Empty(Field<TabControl>(form, "tabDescriptiveSourceCourses").TabPages);
            }
            finally
            {
                // A modal box of a later test enables this form again when it closes.
                form.SelectedCourse = new List<int>();
                Generals.DbGeneral.PrimaryDanaDbConStr = connection;
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void TheDescriptiveTransferPostsEnterGroupWithTheLayoutOfTheDescriptiveMode()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabGHDabestanTalar");
            var levels = Field<ComboBox>(form, "cbDescriptiveTargetLevel");
            levels.DataSource = List("Serial", 0, 12);
            levels.SelectedIndex = 1;
            form.SelectedCourse = new List<int> { 101, 102 };
            form.SelectedExamGroups = new List<long> { 5, -1, 7 };
            List<object> posted = null;
            var done = new ManualResetEventSlim();
            // The form's transfer worker is replaced by one whose DoWork only captures its
            // argument and signals. The test therefore sees what the handler posts without any
            // transfer running.
            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) => { posted = (List<object>)e.Argument; done.Set(); };
            SetField(form, "transferWorker", worker);
            var transfer = Field<Button>(form, "btnTransferDescriptiveScores");
            transfer.Enabled = true;

            // The click raises exactly one message box, with the caption given here, before it
            // hands the work to the worker.
            var captions = CloseMessageBoxes(() => transfer.PerformClick());

            Assert.Equal(new[] { "آمفا ایران" }, captions);
            // DoWork runs on a background thread, so the test waits up to five seconds for the
            // signal before it reads posted.
            Assert.True(done.Wait(5000));
            // The argument is a seven-item list in a fixed order. It holds the mode name, the
            // course list, the course picker, the group list, the level serial 12 (as a long), the
            // tab control and a bool flag.
            Assert.Equal(7, posted.Count);
            Assert.Equal("EnterGroup", posted[0]);
            Assert.Same(form.SelectedCourse, posted[1]);
            Assert.Same(Field<frmCourses>(form, "frmSelectCourse"), posted[2]);
            Assert.Same(form.SelectedExamGroups, posted[3]);
            Assert.Equal(12L, posted[4]);
            Assert.Same(Field<TabControl>(form, "tabDescriptiveSourceCourses"), posted[5]);
            Assert.IsType<bool>(posted[6]);
            // The handler sets the wait cursor and shows the progress form; both are undone below
            // because the stub worker never finishes a transfer.
            Assert.Equal(Cursors.WaitCursor, form.Cursor);
            Field<Form>(form, "frmProgressBar").Hide();
            form.SelectedCourse = new List<int>();
            form.Cursor = Cursors.Default;
            form.Hide();
        }

        [Fact]
        public void ThePrimaryCoursePickerAsksThePrimaryDatabaseAndGivesTheFormBackWhenItCannot()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Primary;
            string connection = Generals.DbGeneral.PrimaryDanaDbConStr;
            Generals.DbGeneral.PrimaryDanaDbConStr = NoServer;
            try
            {
                var picker = Field<frmCourses>(form, "frmSelectCourse");
                form.Enabled = false;
                // The picker's query goes to the primary Dana database, which is NoServer here.
                Assert.ThrowsAny<SqlException>(() => picker.ShowFor(1402, -1, 1, -1, form, LinqDana.DanaPManager.ScoreModels.Desc1));
                // After the failure the form is enabled again, the picker stays hidden, and the
                // picker does not count itself as loaded for the same arguments.
                Assert.True(form.Enabled);
                Assert.False(picker.Visible);
                Assert.False(picker.IsLoadedFor(1402, -1, 1, -1));
            }
            finally
            {
                Generals.DbGeneral.PrimaryDanaDbConStr = connection;
                form.Hide();
            }
        }
    }
}
