/*
 * Tests drive the main form and two group pickers by reflection, since the fields and methods they
 * touch are private. OpenMainForm sets the school, fills the static grade and course-type tables,
 * then builds and shows the form. Each test sets controls or data sources and checks how the
 * form's handlers changed other controls, and most hide the form at the end. The wizard tests
 * import Field and SetField statically.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PajooheshConvert;
using Xunit;

namespace DanaToAmoozyar2.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField with NonPublic |
        /// Instance does not return private fields declared on a base class. The most derived match
        /// wins. When no type has the name it throws MissingFieldException, and the cast throws if
        /// the field holds another type.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        internal static object Call(object owner, string method, params object[] args)
        {
            try
            {
                // Only the runtime type is searched, so a private method declared only on a base
                // class is not found. An overloaded name makes GetMethod throw
                // AmbiguousMatchException.
                return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping lets tests assert on the invoked method's own exception type instead
                // of TargetInvocationException.
                throw e.InnerException;
            }
        }

        internal static void SetField(object owner, string name, object value)
        {
            // Same base-type walk and lookup rules as Field, but it writes the value instead of
            // reading it.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    field.SetValue(owner, value);
                    return;
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Puts back and shows a page, which the Load of a grade may have removed.</summary>
        internal static void ShowPage(frmDanaToAmoozyar2 form, string page)
        {
            var tabs = Field<TabControl>(form, "tabVariz");
            var tab = Field<TabPage>(form, page);
            // The Contains check keeps a page from being added twice. A re-added page goes to the
            // end of the tab order.
            if (!tabs.TabPages.Contains(tab))
                tabs.TabPages.Add(tab);
            tabs.SelectedTab = tab;
            // Pumps queued messages so the selection's layout and painting happen before the
            // caller goes on.
            Application.DoEvents();
        }

        /// <summary>Two course pages, each holding a grid of three unticked rows, as the score tabs are built.</summary>
        internal static List<DataGridView> AddCoursePages(TabControl tabs)
        {
            var grids = new List<DataGridView>();
            for (int i = 0; i < 2; i++)
            {
                // With no new-row placeholder, each grid holds exactly the three rows added below.
                var grid = new DataGridView { AllowUserToAddRows = false };
                // The check box is column 0, which is the cell Marks reads.
                grid.Columns.Add(new DataGridViewCheckBoxColumn());
                grid.Columns.Add("Row", "");
                grid.Rows.Add(3);
                var page = new TabPage("درس " + i);
                page.Controls.Add(grid);
                tabs.TabPages.Add(page);
                grids.Add(grid);
            }
            return grids;
        }

        internal static bool[] Marks(DataGridView grid)
        {
            // Equals(value, true) counts a never-set null cell as unticked, so a fresh grid yields
            // all false.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Equals(r.Cells[0].Value, true)).ToArray();
        }

        /// <summary>The main form of a school whose grade fills no list from a database, shown.</summary>
        internal static frmDanaToAmoozyar2 OpenMainForm()
        {
            // The grade must be set before the form is built, because its Load picks pages and
            // lists by the current grade.
            Global.SetSchool((short)Global.DanaAppGrades.Dana, true, new[] { 11240 });
            // Empty tables are assigned before construction, so anything the form binds from them
            // gets no rows.
            Dana.dtGrades = new DataTable();
            Dana.dtCoursesType = new DataTable();
            var form = new frmDanaToAmoozyar2();
            form.Show();
            return form;
        }

        [Fact]
        public void LoadLeavesTheTabsOfTheGrade()
        {
            var form = OpenMainForm();
            // Collects page Names in their display order, so the assertion checks both which pages
            // remain and their order.
            var tabs = Field<TabControl>(form, "tabVariz").TabPages.Cast<TabPage>().Select(t => t.Name);
            Assert.Equal(new[] { "tabPValP", "tabPPP", "tabPPPTalar" }, tabs);
            // The four items are present even though the course-type table is empty.
            Assert.Equal(4, Field<ComboBox>(form, "cbCoursesType").Items.Count);
            form.Hide();
        }

        /// <summary>
        /// Each year list that FillComboBoxes fills for a grade is a part's list on a page that Load
        /// keeps for that grade.
        /// </summary>
        [Fact]
        public void EveryYearListOfTheGradeIsAPartsListOnAPageThatLoadKeeps()
        {
            var form = OpenMainForm();
            var highSchool = new[] { "tabGGTalar", "tabGhGo", "tabGP", "tabGhGoTalar" };
            // Maps each grade key to the names of the pages Load keeps for that grade. p_1 and p_4
            // share the high-school list.
            var kept = new Dictionary<string, string[]>
            {
                { "p_1", highSchool },
                { "p_4", highSchool },
                { "p_5", new[] { "tabGH", "tabGHTalar", "tabGHDabestan", "tabGHDabestanTalar", "tabGG" } },
                { "p_6", new[] { "tabPValP", "tabPPP", "tabPPPTalar", "tabGP" } },
                { "p_3", new[] { "tabPValP", "tabPPP", "tabPPPTalar" } }
            };
            // Each entry pairs a space-separated list of grade keys with the field name of one
            // year combo.
            var lists = new[]
            {
                new[] { "p_1 p_4", "cbDHsSaltGrades" }, new[] { "p_1 p_4", "cbAmoozSal" },
                new[] { "p_1 p_4", "cbDHSalt" }, new[] { "p_1 p_4", "cbAmoozGrd" },
                new[] { "p_1 p_4", "cbDHsSaltGradesExar" }, new[] { "p_1 p_4", "cbAmoozConfirmGrd" },
                new[] { "p_4 p_6", "cbDHPYearTalar" }, new[] { "p_4 p_6", "cbDAmoozerPishBinyTalaar" },
                new[] { "p_3 p_6", "cbGNCoursesType" }, new[] { "p_3 p_6", "cbGNSalAmoozyar" },
                new[] { "p_6", "dcbGNGhTalarDan" }, new[] { "p_3 p_6", "cbDAmoozerGhTalarYear" },
                new[] { "p_3 p_6", "cbGNConfirmGrdDan" }, new[] { "p_3 p_6", "dcbDAmoozerConfirmGrdGhTalar" },
                new[] { "p_5", "cbPGradDB" }, new[] { "p_5", "cbPGNGradYear" },
                new[] { "p_5", "cbPGNGheleHTalarFarm" }, new[] { "p_5", "cbPGNGhTalarYear" },
                new[] { "p_5", "cbPGNYearDabestanFarm" }, new[] { "p_5", "cbPGNPishBinyYear" },
                new[] { "p_5", "cbPGradFarmN" }, new[] { "p_5", "cbPGNConfirmYear" },
                new[] { "p_5", "cbPGNDabestanGheleYearFarm" }, new[] { "p_5", "cbPGNConfirmGhTalarYear" }
            };
            foreach (var list in lists)
            {
                var combo = Field<ComboBox>(form, list[1]);
                foreach (var grade in list[0].Split(' '))
                    Assert.Contains(combo.Parent.Name, kept[grade]);
            }
            form.Hide();
        }

        [Fact]
        public void ChoosingTheEmptyYearResetsAndDisablesTheDanaListsBelow()
        {
            var form = OpenMainForm();
            var below = new[] { "cbDanaCourseType", "cbDanaCourse", "cbDanaXamGrooh", "cbDanaXam", "cbDanaAram" }.Select(n => Field<ComboBox>(form, n)).ToList();
            var grid = Field<DataGridView>(form, "dgvReadDanaGoza");
            // The controls are enabled first, so the assertions can only pass if the year handler
            // disables them.
            below.ForEach(c => c.Enabled = true);
            grid.Enabled = true;

            var years = new DataTable();
            years.Columns.Add("ID", typeof(int));
            years.Columns.Add("Name", typeof(string));
            years.Rows.Add(1402, "1402");
            // Binding a data source selects an entry and raises the combo's selection handlers.
            // The test expects that entry to be the empty year.
            Field<ComboBox>(form, "cbDHsSaltGrades").DataSource = Both.AddEmptyRow(years);

            Assert.All(below, c => Assert.False(c.Enabled));
            Assert.False(grid.Enabled);
            form.Hide();
        }

        [Fact]
        public void ACourseChosenInTheDanaChainAsksForItsClassNumbers()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Konkoor;
            DanaToAmoozyar2DAL.PreJobs.ServerName = "127.0.0.1,1";
            DanaToAmoozyar2DAL.GeneralDAL.IsFirstTime = false;
            // Rebuilds the data layer's connection from these settings before the course handler
            // uses it.
            DanaToAmoozyar2DAL.GeneralDAL.UpdateConnection();
            var courses = new DataTable();
            courses.Columns.Add("ID", typeof(int));
            courses.Columns.Add("Caption", typeof(string));
            courses.Rows.Add(101, "ریاضی");
            var course = Field<ComboBox>(form, "cbDanaXam");
            course.DataSource = Both.AddEmptyRow(courses);

            // The class numbers of the course come from the work database, whose server is not here.
            Assert.ThrowsAny<System.Data.SqlClient.SqlException>(() => course.SelectedIndex = 1);
            form.Hide();
        }

        [Fact]
        public void ANumberedGridWithRowsOnAShownPageLetsTheMessageLoopReturn()
        {
            var form = OpenMainForm();
            // The page may have been removed by Load, so it is restored and shown to put the grid
            // on a visible page.
            ShowPage(form, "tabGGTalar");
            var grid = Field<DataGridView>(form, "dgvReadDanaGoza");
            grid.Rows.Add(3);
            bool stuck = false;
            // Should the rows repaint without end, the watchdog clears them from inside the loop.
            using (new System.Threading.Timer(_ => form.BeginInvoke((Action)(() => { stuck = true; grid.Rows.Clear(); })), null, 10000, System.Threading.Timeout.Infinite))
            {
                Application.DoEvents();
                // If DoEvents returned before the watchdog fired, stuck is still false.
                Assert.False(stuck);
            }
            // Column 1 holds the row numbers 1, 2 and 3, written by the form into the three added
            // rows.
            Assert.Equal(new object[] { 1, 2, 3 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
            form.Hide();
        }

        [Fact]
        public void CheckAllAndUncheckAllMarkEveryRowOfAnEnabledGridOnly()
        {
            var form = OpenMainForm();
            var grid = Field<DataGridView>(form, "dgvReadDanaGoza");
            grid.Rows.Add(3);
            Func<bool[]> marks = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Equals(r.Cells[0].Value, true)).ToArray();

            // The grid starts disabled, so ticking CheckAll marks nothing.
            Field<CheckBox>(form, "chkHighSchoolStudentsCheckAll").Checked = true;
            Assert.Equal(new[] { false, false, false }, marks());

            grid.Enabled = true;
            // CheckAll is already ticked, so setting it false is what raises its change here. Once
            // the grid is enabled, that change marks every row.
            Field<CheckBox>(form, "chkHighSchoolStudentsCheckAll").Checked = false;
            Assert.Equal(new[] { true, true, true }, marks());
            Field<CheckBox>(form, "chkHighSchoolStudentsUncheckAll").Checked = true;
            Assert.Equal(new[] { false, false, false }, marks());
            form.Hide();
        }

        [Fact]
        public void ConfirmButtonsFollowBothOfTheirGrids()
        {
            var form = OpenMainForm();
            var button = Field<Button>(form, "btnDanaConfimedGhTalar");
            Field<DataGridView>(form, "dgvReadDanaGoza").Enabled = true;
            // The button is enabled only when both grids are enabled. Each enabled-state change
            // re-evaluates it.
            Assert.False(button.Enabled);
            Field<DataGridView>(form, "dgvDabestanGhTalarDan").Enabled = true;
            Assert.True(button.Enabled);
            Field<DataGridView>(form, "dgvReadDanaGoza").Enabled = false;
            Assert.False(button.Enabled);
            form.Hide();
        }

        [Fact]
        public void ExamGroupPickerHandsTheChosenGroupsWithMinusOneForUncheckedRows()
        {
            var form = OpenMainForm();
            var picker = new ExamGroupSelectionDabestan();
            var groups = new DataTable();
            groups.Columns.Add("DanaGroupId", typeof(long));
            groups.Columns.Add("GroupTitle", typeof(string));
            // An expression column that mirrors DanaGroupId under a display header.
            groups.Columns.Add("شماره گروه امتحانی", typeof(long), "DanaGroupId");
            groups.Rows.Add(31L, "ریاضی");
            groups.Rows.Add(32L, "تجربی");
            // These private fields are written through typeof because the picker's constructor
            // leaves them unset. The exam id 5 matches the one passed to Initialize.
            typeof(ExamGroupSelectionDabestan).GetField("_examGroupTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(picker, groups);
            typeof(ExamGroupSelectionDabestan).GetField("_examIdBuffer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(picker, 5L);
            foreach (var name in new[] { "cbxSecondGroupM", "cbxSecondGroupR", "cbxSecondGroupP" })
                Field<ComboBox>(picker, name).DataSource = Both.AddEmptyRow(groups);

            picker.Initialize(5, form);
            Field<CheckBox>(picker, "cbxOtherGroupp").Checked = true;
            // Index 2 picks the second data row, group 32, which is the id the assertion expects.
            Field<ComboBox>(picker, "cbxSecondGroupP").SelectedIndex = 2;
            Field<Button>(picker, "btnOk").PerformClick();

            // The chosen group fills the first slot, and the two unused slots hold -1.
            Assert.Equal(new List<long> { 32, -1, -1 }, form.SelectedExamGroups);
            Assert.False(picker.Visible);
            var otherList = (DataTable)Field<ComboBox>(picker, "cbxSecondGroupM").DataSource;
            // After the choice, group 32 no longer appears in the other combo's table.
            Assert.DoesNotContain(otherList.Rows.Cast<DataRow>(), r => (long)r["DanaGroupId"] == 32);
            form.Hide();
        }

        [Fact]
        public void DescriptiveGroupPickerHandsTheTickedGroupsWithMinusOneForTheOthers()
        {
            var form = OpenMainForm();
            var picker = new ExamGroupSelectionWinDabestan();
            var groups = new DataTable();
            groups.Columns.Add("Serial", typeof(long));
            groups.Columns.Add("Title", typeof(string));
            groups.Columns.Add("Code", typeof(int));
            groups.Rows.Add(41L, "نوبت اول", 1);
            groups.Rows.Add(42L, "نوبت دوم", 2);
            SetField(picker, "groupTable", groups);
            // The serial 9 matches the first argument to ShowMe.
            SetField(picker, "tghSerial", 9L);
            foreach (var name in new[] { "cmbExam", "cmbCourse", "cmbOptional" })
                Field<ComboBox>(picker, name).DataSource = Both.AddEmptyRow(groups);

            picker.ShowMe(9, 1, form);
            Field<CheckBox>(picker, "chkUseExam").Checked = true;
            Field<ComboBox>(picker, "cmbExam").SelectedIndex = 2;
            Field<Button>(picker, "btnOK").PerformClick();

            // The ticked exam choice, group 42, lands in the third slot, and the other two slots
            // are -1.
            Assert.Equal(new List<long> { -1, -1, 42 }, form.SelectedExamGroups);
            Assert.False(picker.Visible);
            form.Hide();
        }
    }
}
