/*
 * Tests the high-school and guidance student transfers of the main form. Some tests call the
 * static helpers of Both on stand-alone grids, and others invoke the form's private handlers and
 * buttons through Call, Field and CloseMessageBoxes. StudentGrid builds a grid laid out like the
 * form's student grids, and Years builds a one-year list headed by an empty row for the reset
 * tests. The tests that reach a server point PreJobs.ServerName at an unused loopback port,
 * rebuild the data-layer connection with GeneralDAL.UpdateConnection, and then expect a
 * SqlException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;
using PajooheshConvert;
using Xunit;
using static DanaToAmoozyar2.Tests.MainFormTests;
using static DanaToAmoozyar2.Tests.WizardTests;

namespace DanaToAmoozyar2.Tests
{
    /// <summary>The high-school and guidance student transfers of the main form.</summary>
    public class MainFormStudentTransferTests
    {
        /// <summary>A grid laid out as the student grids: check box, row number, student number.</summary>
        private static DataGridView StudentGrid(params bool[] checks)
        {
            // With AllowUserToAddRows off the grid has no new-row placeholder, so a scan sees only
            // the rows added here.
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewCheckBoxColumn());
            grid.Columns.Add("Row", "Row");
            grid.Columns.Add("StudentID", "StudentID");
            for (int i = 0; i < checks.Length; i++)
                grid.Rows.Add(checks[i], i + 1, (1001 + i).ToString());
            return grid;
        }

        private static DataTable Years()
        {
            var years = new DataTable();
            years.Columns.Add("ID", typeof(int));
            years.Columns.Add("Caption", typeof(string));
            years.Rows.Add(1402, "1402");
            // Binding this list selects its first row, which is the empty choice that the reset
            // tests rely on.
            return Both.AddEmptyRow(years);
        }

        [Fact]
        public void TransferStateComesFromTheCheckedRowsOnly()
        {
            var found = new HashSet<string> { "1001", "1002" };
            Func<string, bool> lookup = id => found.Contains(id);

            // Traced with lookup finding only 1001 and 1002. No ticked row gives -1. Ticking 1001
            // and 1002, both found, gives 0. Ticking 1003 and 1004, neither found, gives 1.
            // Ticking 1001 (found) and 1003 (not found) gives 2. Unticked rows never affect the
            // result.
            Assert.Equal(-1, Both.CheckedRowsState(StudentGrid(false, false, false), lookup));
            Assert.Equal(0, Both.CheckedRowsState(StudentGrid(true, true, false), lookup));
            Assert.Equal(1, Both.CheckedRowsState(StudentGrid(false, false, true, true), lookup));
            Assert.Equal(2, Both.CheckedRowsState(StudentGrid(true, false, true), lookup));
        }

        [Fact]
        public void ChoosingTheEmptyRowResetsAndDisablesEveryLevelBelowIt()
        {
            var form = OpenMainForm();
            // The check fills and enables each combo below the top one and enables the grid. It
            // then binds the top combo, whose empty first row must disable every combo below it,
            // set each of them back to index 0 and disable the grid.
            Action<string, string[], string> check = (top, below, grid) =>
            {
                var combos = below.Select(n => Field<ComboBox>(form, n)).ToList();
                combos.ForEach(c => { c.DataSource = Years(); c.Enabled = true; });
                Field<DataGridView>(form, grid).Enabled = true;

                Field<ComboBox>(form, top).DataSource = Years();

                Assert.All(combos, c => Assert.False(c.Enabled));
                Assert.All(combos, c => Assert.Equal(0, c.SelectedIndex));
                Assert.False(Field<DataGridView>(form, grid).Enabled);
            };

            // The three chains are the high-school target side, the guidance source side and the
            // guidance target side.
            check("cbAmoozSal", new[] { "cbStudentTargetGrade", "cbStudentTargetLevel", "cbStudentTargetGroup" }, "dgvDabestanGhTalarDan");
            check("cbGNCoursesType", new[] { "cbGuidanceSourceGrade", "cbGuidanceSourceClass" }, "dgvGuidanceSourceStudents");
            check("cbGNSalAmoozyar", new[] { "cbGuidanceTargetGrade", "cbGuidanceTargetLevel", "cbGuidanceTargetGroup" }, "dgvGuidanceTargetStudents");

            // A middle level leaves the levels above it alone.
            var year = Field<ComboBox>(form, "cbAmoozSal");
            year.Enabled = true;
            // Starting from the middle of the chain shows that the reset runs downward only, since
            // the year combo above it stays enabled.
            check("cbStudentTargetGrade", new[] { "cbStudentTargetLevel", "cbStudentTargetGroup" }, "dgvDabestanGhTalarDan");
            Assert.True(year.Enabled);
            form.Hide();
        }

        [Fact]
        public void NumberBoxesRejectANonNumberAndPutTheirDefaultBack()
        {
            var form = OpenMainForm();
            foreach (var name in new[] { "txtFirstNumber", "txtSecondNumber" })
            {
                var box = Field<TextBox>(form, name);
                // A numeric value is kept and raises no message box.
                Assert.Empty(CloseMessageBoxes(() => box.Text = "12"));
                Assert.Equal("12", box.Text);

                // A non-numeric value raises exactly one message box, and the box then shows its
                // own fixed default again. Each of the two boxes has a different default.
                Assert.Single(CloseMessageBoxes(() => box.Text = "12a"));
                Assert.Equal(name == "txtFirstNumber" ? "57652" : "57766", box.Text);
            }
            form.Hide();
        }

        [Fact]
        public void TheStudentsAndCoursesThatALoaderBindsComeTicked()
        {
            var form = OpenMainForm();
            // Each loader runs its box's handler on the rows it has just bound.
            foreach (var set in new[] { new[] { "chkStudentSourceSelectAll", "dgvReadDanaGoza", "SourceSelectAll_CheckedChanged" }, new[] { "chkGuidanceSourceSelectAll", "dgvGuidanceSourceStudents", "GuidanceSelectAll_CheckedChanged" },
                                        new[] { "chkCourseSelectAll", "dgvHighSchoolSourceCourses", "CourseSelectAll_CheckedChanged" }, new[] { "chkLessonSelectAll", "updGhAmoozyar", "LessonSelectAll_CheckedChanged" } })
            {
                var grid = Field<DataGridView>(form, set[1]);
                grid.Enabled = true;
                // Two blank rows start unticked, so the check below shows that the handler ticked
                // them.
                grid.Rows.Add(2);
                // The handler is called directly with its own check box as sender, as a loader
                // does after binding rows.
                Call(form, set[2], Field<CheckBox>(form, set[0]), EventArgs.Empty);
                Assert.Equal(new[] { true, true }, Marks(grid));
            }
            form.Hide();
        }

        [Fact]
        public void TransferWithNoCheckedStudentSaysSoAndWritesNothing()
        {
            var form = OpenMainForm();
            var target = Field<DataGridView>(form, "dgvDabestanGhTalarDan");
            foreach (var grade in new[] { Global.DanaAppGrades.DanaConvert3, Global.DanaAppGrades.Konkoor })
            {
                Global.WhichGrade = grade;
                // Both grades take the same path. With no ticked row, the click raises one message
                // box with the text given here and leaves the target grid disabled.
                Assert.Equal(new[] { "56272" }, CloseMessageBoxes(() => Call(Field<Button>(form, "btnDanaConfimedGhTalar"), "OnClick", EventArgs.Empty)));
                Assert.False(target.Enabled);
            }
            form.Hide();
        }

        [Fact]
        public void GuidanceTransferWithNoCheckedStudentSaysSoAndWritesNothing()
        {
            var form = OpenMainForm();
            foreach (var grade in new[] { Global.DanaAppGrades.DanaConvert5, Global.DanaAppGrades.Rahnamaee })
            {
                Global.WhichGrade = grade;
                Assert.Equal(new[] { "57012" }, CloseMessageBoxes(() => Call(Field<Button>(form, "btnGuidanceTransferStudents"), "OnClick", EventArgs.Empty)));
                Assert.False(Field<DataGridView>(form, "dgvGuidanceTargetStudents").Enabled);
            }
            form.Hide();
        }

        [Fact]
        public void ClassicTransferOfACheckedStudentStopsAtTheServer()
        {
            // The work database and the server name are set first. UpdateConnection then rebuilds
            // the data-layer connection from them, so both calls below fail at the server that is
            // not there.
            Global.SetSchool((short)Global.DanaAppGrades.Konkoor, true, new[] { 11240 });
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();

            // Registering a ticked student and reading its registration state both query the
            // server, so each throws.
            Assert.ThrowsAny<SqlException>(() => Both.RegisterStudents(StudentGrid(true), 5, 7, true, true));
            Assert.ThrowsAny<SqlException>(() => Both.StudentsRegState(StudentGrid(true), 5));
        }

        [Fact]
        public void ClassicCourseListIsReadFromTheWorkDatabaseAlone()
        {
            var form = OpenMainForm();
            string highDana = Generals.DbGeneral.HighDanaDbConStr;
            // The high-school connection string is shared static state, so it is saved above and
            // restored in the finally block.
            Generals.DbGeneral.HighDanaDbConStr = null;
            Global.WhichGrade = Global.DanaAppGrades.Konkoor;
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();
            try
            {
                // No high-school database is set for this grade: the list comes from the work
                // database, whose server is not here.
                Assert.ThrowsAny<SqlException>(() => Call(form, "LoadDanaCourses", 1402, 1, 2, 3));
            }
            finally
            {
                Generals.DbGeneral.HighDanaDbConStr = highDana;
                form.Hide();
            }
        }
    }
}
