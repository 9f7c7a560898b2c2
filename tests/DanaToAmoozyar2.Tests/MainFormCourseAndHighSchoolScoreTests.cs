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
    /// The course, lesson and teacher transfers of the main form and the preview and send of its
    /// high-school scores.
    /// </summary>
    public class MainFormCourseAndHighSchoolScoreTests
    {
        /// <summary>
        /// Points at loopback port 1 with a 3-second timeout, so every target lookup fails quickly
        /// with SqlException.
        /// </summary>
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=Amoozyar_2;User ID=sa;Password=1;Connect Timeout=3";

        /// <summary>A grid laid out as the course grids: check box, title, course code.</summary>
        private static DataGridView CourseGrid(params bool[] checks)
        {
            // Without the new-row placeholder, the grid holds exactly the rows given.
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewCheckBoxColumn());
            grid.Columns.Add("Title", "Title");
            grid.Columns.Add("Code", "Code");
            grid.Columns.Add("TeacherCode", "TeacherCode");
            for (int i = 0; i < checks.Length; i++)
                grid.Rows.Add(checks[i], "درس " + i, (101 + i).ToString(), 501 + i);
            return grid;
        }

        /// <summary>
        /// AddEmptyRow puts a row with value 0 at index 0, so index 1 is the first value given.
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

        [Fact]
        public void TransferWithNoCheckedCourseAsksNothingAndLeavesTheTargetAsItWas()
        {
            var form = OpenMainForm();
            foreach (var grade in new[] { Global.DanaAppGrades.SchoolR, Global.DanaAppGrades.DanaG, Global.DanaAppGrades.Konkoor })
            {
                Global.WhichGrade = grade;
                // With nothing checked, the transfer shows no message box and leaves the target
                // grid disabled and the cursor at default.
                Assert.Empty(CloseMessageBoxes(() => Call(form, "TransferCourses_Click", null, EventArgs.Empty)));
                Assert.False(Field<DataGridView>(form, "dgvHighSchoolTargetCourses").Enabled);
                Assert.Empty(CloseMessageBoxes(() => Call(form, "TransferGuideLessons_Click", null, EventArgs.Empty)));
                Assert.False(Field<DataGridView>(form, "dgvDAmozerGhKol").Enabled);
                Assert.Equal(Cursors.Default, form.Cursor);
            }
            form.Hide();
        }

        [Fact]
        public void ChoosingTheEmptyRowResetsAndDisablesEveryLevelBelowIt()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabGhGoTalar");
            var panel = Field<Panel>(form, "pnlScorePreview");
            Action<string, string[], string> check = (top, below, last) =>
            {
                var combos = below.Select(n => Field<ComboBox>(form, n)).ToList();
                // The major list is left unbound: any choice in it loads the courses of the major.
                combos.ForEach(c => { if (c.Name != "cbCourseSourceMajor") c.DataSource = List("ID", 3); c.Enabled = true; });
                Control lastControl = Field<Control>(form, last);
                lastControl.Enabled = true;
                panel.Visible = true;

                // Binding the top list selects index 0, the empty row, and that choice must reset
                // every level below it.
                Field<ComboBox>(form, top).DataSource = List("ID", 1402);

                Assert.All(combos, c => Assert.False(c.Enabled));
                // Bound lists go back to the empty row at 0; the unbound major list has no
                // selection, -1.
                Assert.All(combos, c => Assert.Equal(c.DataSource == null ? -1 : 0, c.SelectedIndex));
                Assert.False(lastControl.Enabled);
            };

            check("cbDHSalt", new[] { "cbCourseSourcePeriod", "cbCourseSourceGrade", "cbCourseSourceMajor" }, "dgvHighSchoolSourceCourses");
            check("cbAmoozGrd", new[] { "cbCourseTargetGrade", "cbCourseTargetLevel", "cbCourseTargetCourseType" }, "dgvHighSchoolTargetCourses");
            check("dcbGNGhTalarDan", new[] { "cbLessonSourceGrade" }, "updGhAmoozyar");
            check("cbDAmoozerGhTalarYear", new[] { "cbLessonTargetGrade", "cbLessonTargetLevel", "cbLessonTargetCourseType" }, "dgvDAmozerGhKol");
            check("cbDHsSaltGradesExar", new[] { "cbScoreSourcePeriod", "cbScoreSourceGrade", "cbScoreSourceMajor" }, "btnScoreSelectCourses");
            // Resetting the score source also hides the preview panel.
            Assert.False(panel.Visible);
            var levels = Field<ComboBox>(form, "cbScoreTargetLevel");
            levels.DataSource = List("Serial", 12);
            levels.Enabled = true;
            levels.SelectedIndex = 1;
            // Choosing a real level enables the exam-group button.
            Assert.True(Field<Button>(form, "btnScoreExamGroups").Enabled);
            // Resetting the target grade also clears and disables the level list below it, which
            // turns the button off again.
            check("cbAmoozConfirmGrd", new[] { "cbScoreTargetGrade" }, "cbScoreTargetGrade");
            Assert.False(levels.Enabled);
            Assert.Equal(0, levels.SelectedIndex);
            Assert.False(Field<Button>(form, "btnScoreExamGroups").Enabled);
            Assert.False(panel.Visible);
            form.Hide();
        }

        [Fact]
        public void APeriodFillsTheGradeListsFromTheGradeTableAndAGradeFillsTheLessonGrades()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Konkoor;
            // The grade lists hold every row of the grade table plus the empty row.
            int grades = Dana.dtGrades.Rows.Count + 1;
            foreach (var pair in new[] { new[] { "cbCourseSourcePeriod", "cbCourseSourceGrade", "cbCourseSourceMajor" }, new[] { "cbScoreSourcePeriod", "cbScoreSourceGrade", "cbScoreSourceMajor" }, new[] { "dcbGNGhTalarDan", "cbLessonSourceGrade", null } })
            {
                var period = Field<ComboBox>(form, pair[0]);
                var grade = Field<ComboBox>(form, pair[1]);
                period.DataSource = List("ID", 1, 2);
                // Index 2 is value 2, since index 0 is the empty row.
                period.SelectedIndex = 2;

                Assert.True(grade.Enabled);
                Assert.Equal(grades, grade.Items.Count);
                Assert.Equal(0, grade.SelectedIndex);
                if (pair[2] != null)
                    Assert.False(Field<ComboBox>(form, pair[2]).Enabled);
            }
            // The period list's tooltip shows the caption chosen in it.
            Assert.Equal("2", Field<ToolTip>(form, "toolTip").GetToolTip(Field<ComboBox>(form, "cbCourseSourcePeriod")));
            Assert.False(Field<DataGridView>(form, "dgvHighSchoolSourceCourses").Enabled);
            Assert.False(Field<Button>(form, "btnScoreSelectCourses").Enabled);
            form.Hide();
        }

        [Fact]
        public void TheLevelListDrivesTheExamGroupButtonAndThePanelTheSendButton()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabGhGoTalar");
            var levels = Field<ComboBox>(form, "cbScoreTargetLevel");
            var button = Field<Button>(form, "btnScoreExamGroups");
            var panel = Field<Panel>(form, "pnlScorePreview");
            var send = Field<Button>(form, "btnSendScores");

            levels.DataSource = List("Serial", 12, 13);
            levels.Enabled = true;
            Assert.False(button.Enabled);
            levels.SelectedIndex = 2;
            Assert.True(button.Enabled);
            panel.Visible = true;
            // Send is enabled only while the preview panel is visible.
            Assert.True(send.Enabled);

            levels.SelectedIndex = 0;
            Assert.False(button.Enabled);
            Assert.False(panel.Visible);
            Assert.False(send.Enabled);

            // A picker disabling and enabling the form leaves the button as the level list left it.
            levels.SelectedIndex = 1;
            form.Enabled = false;
            form.Enabled = true;
            Assert.True(button.Enabled);

            levels.Enabled = false;
            // The handler checks that the level list is enabled, so a disabled list turns the
            // button off even with a level chosen.
            Call(form, "ScoreAmoozyarLevel_SelectionChangeCommitted", levels, EventArgs.Empty);
            Assert.False(button.Enabled);
            form.Hide();
        }

        [Fact]
        public void ThePreviewWaitsForBothPickersAUsedGroupAndACourseThenReadsTheScores()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Konkoor;
            ShowPage(form, "tabGhGoTalar");
            var panel = Field<Panel>(form, "pnlScorePreview");
            var scores = Field<TabControl>(form, "tabScoreSourceCourses");
            // The Dana lists stay unbound (year, period, grade and major 0): choosing in them reads
            // the next list from the work database.
            var levels = Field<ComboBox>(form, "cbScoreTargetLevel");
            levels.DataSource = List("Serial", 12);
            levels.Enabled = true;
            levels.SelectedIndex = 1;
            var load = Field<Button>(form, "btnScoreSelectCourses");
            load.Enabled = true;
            Assert.True(Field<Button>(form, "btnScoreExamGroups").Enabled);
            // Points the work database at a port with no server, so the final read must throw.
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();
            try
            {
                form.SelectedCourse = new List<int> { 7 };
                // -1 marks an unused exam group; at least one group must be used for a preview.
                form.SelectedExamGroups = new List<long> { 20, -1, -1 };
                // Neither picker has been shown for this choice.
                form.Enabled = false;
                form.Enabled = true;
                Assert.False(panel.Visible);

                // Records that the exam-group picker was shown for exam 12; the course picker has
                // still not been shown.
                SetField(Field<ExamGroupSelection>(form, "frmExamGroupSelection"), "_examIdBuffer", 12L);
                form.Enabled = false;
                form.Enabled = true;
                Assert.False(panel.Visible);

                // Marks the course picker as loaded for year, period, grade and major 0, matching
                // the unbound lists.
                SetField(Field<frmCourses>(form, "frmSelectCourse"), "loadedFor", new[] { 0, 0, 0, 0 });
                form.SelectedExamGroups = new List<long> { -1, -1, -1 };
                form.Enabled = false;
                form.Enabled = true;
                form.SelectedExamGroups = new List<long> { 20, -1, -1 };
                form.SelectedCourse = new List<int>();
                form.Enabled = false;
                form.Enabled = true;
                Assert.False(panel.Visible);
                // Without a used group or a chosen course, no score tabs are made.
                Assert.Equal(0, scores.TabPages.Count);

                // Everything chosen: the scores of the course are read from the work database.
                form.SelectedCourse = new List<int> { 7 };
                form.Enabled = false;
                Assert.ThrowsAny<SqlException>(() => form.Enabled = true);
                // The panel is shown before the scores are read, so it stays visible when the read
                // fails.
                Assert.True(panel.Visible);
            }
            finally
            {
                // Under Mono a message box of a later test disables and enables every form again.
                load.Enabled = false;
                // Clearing the course keeps later enable toggles from starting another read.
                form.SelectedCourse = new List<int>();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void SendingSkipsUnusedGroupsAndFindsTheExamOfAUsedOneInTheTarget()
        {
            var form = OpenMainForm();
            var grid = CourseGrid(true, true);
            string connection = Generals.DbGeneral.AmooozyarDbConStr;
            // The target connection string is static, so it is swapped here and restored in
            // finally.
            Generals.DbGeneral.AmooozyarDbConStr = NoServer;
            try
            {
                foreach (var grade in new[] { Global.DanaAppGrades.Dana3, Global.DanaAppGrades.Konkoor })
                {
                    Global.WhichGrade = grade;
                    var unused = new List<long> { -1, -1, -1 };
                    // Arguments are course code 101, the groups, exam 12, the grid and true.
                    // Groups that are all -1 are skipped before any connection is opened, so no
                    // exception is expected.
                    Call(form, "TransferHighSchoolCourseScores", 101, unused, 12L, grid, true);
                    Call(form, "TransferGuidanceCourseScores", 101, unused, 12L, grid, true);
                    // The group list is not modified.
                    Assert.Equal(new long[] { -1, -1, -1 }, unused);
                }

                // A used group looks its exam up in the target before any row is read.
                Assert.ThrowsAny<SqlException>(() => Call(form, "TransferHighSchoolCourseScores", 101, new List<long> { -1, 20 }, 12L, grid, true));
                Assert.ThrowsAny<SqlException>(() => Call(form, "TransferGuidanceCourseScores", 101, new List<long> { 20 }, 12L, grid, true));
            }
            finally
            {
                Generals.DbGeneral.AmooozyarDbConStr = connection;
                form.Hide();
            }
        }

        [Fact]
        public void SendingResetsTheCountersOfTheGradeAndPostsItsModeToTheWorker()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabGhGoTalar");
            var levels = Field<ComboBox>(form, "cbScoreTargetLevel");
            levels.DataSource = List("Serial", 12);
            levels.SelectedIndex = 1;
            foreach (var grade in new[] { Global.DanaAppGrades.Dana3, Global.DanaAppGrades.Konkoor })
            {
                Global.WhichGrade = grade;
                var worker = new BackgroundWorker();
                List<object> posted = null;
                var done = new ManualResetEvent(false);
                // The replacement worker only records the posted argument and signals that it ran.
                worker.DoWork += (s, e) => { posted = (List<object>)e.Argument; done.Set(); };
                SetField(form, "transferWorker", worker);
                // Both counter sets start nonzero so the test can tell which one the grade resets.
                Both.Inserted = LinqDana.TransferManager.Inserted = 3;
                Both.StdNotFound = LinqDana.TransferManager.StdNotFound = true;

                var captions = CloseMessageBoxes(() => Call(form, "SendData", null, EventArgs.Empty));

                Assert.True(done.WaitOne(5000));
                Assert.Equal(new[] { "شروع ارسال اطلاعات" }, captions);
                // Dana3 posts mode "D3" and resets the TransferManager counters; other grades post
                // "D1" and reset the Both counters.
                if (grade == Global.DanaAppGrades.Dana3)
                {
                    Assert.Equal("D3", posted[0]);
                    Assert.Equal(0, LinqDana.TransferManager.Inserted);
                    Assert.False(LinqDana.TransferManager.StdNotFound);
                }
                else
                {
                    Assert.Equal("D1", posted[0]);
                    Assert.Equal(0, Both.Inserted);
                    Assert.False(Both.StdNotFound);
                }
                // The worker reads its argument by position: mode, course list, course picker,
                // exam groups, the level serial 12, score tabs, then false. Reordering here breaks
                // the worker.
                Assert.Same(form.SelectedCourse, posted[1]);
                Assert.Same(Field<frmCourses>(form, "frmSelectCourse"), posted[2]);
                Assert.Same(form.SelectedExamGroups, posted[3]);
                Assert.Equal(12L, posted[4]);
                Assert.Same(Field<TabControl>(form, "tabScoreSourceCourses"), posted[5]);
                Assert.Equal(false, posted[6]);
                // Sending shows the progress form; it is hidden so later tests start without it.
                Field<ProgressService.frmProgressBar>(form, "frmProgressBar").Hide();
            }
            form.Cursor = Cursors.Default;
            form.Hide();
        }

        [Fact]
        public void CheckedCoursesAndTeachersAreLookedUpInTheTargetThatIsNotHere()
        {
            var form = OpenMainForm();
            string connection = Generals.DbGeneral.AmooozyarDbConStr;
            Generals.DbGeneral.AmooozyarDbConStr = NoServer;
            Global.WhichGrade = Global.DanaAppGrades.Konkoor;
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();
            try
            {
                Assert.ThrowsAny<SqlException>(() => Both.CoursesExistState(CourseGrid(true), 5));
                // Registering courses catches the server failure and returns false, while the
                // state and teacher lookups let SqlException through.
                Assert.False(Both.RegisterCourses(CourseGrid(false, true), 5, 7, true));
                Assert.ThrowsAny<SqlException>(() => Both.RegisterTeachers(CourseGrid(true), 5, 1402, 1));

                // The high-school and guidance states compare with the level of the level registration.
                foreach (var grade in new[] { Global.DanaAppGrades.SchoolR, Global.DanaAppGrades.DanaG })
                {
                    Global.WhichGrade = grade;
                    // High-school and guidance states read the target too, so they fail the same
                    // way.
                    Assert.ThrowsAny<SqlException>(() => Call(form, "GetTransferState", CourseGrid(true), 5L));
                }
            }
            finally
            {
                Generals.DbGeneral.AmooozyarDbConStr = connection;
                form.Hide();
            }
        }
    }
}
