/*
 * Checks the main form's guidance-score source cascade and primary-student transfer controls. Each
 * test opens the form and reaches its private controls through the Field, SetField and ShowPage
 * helpers. It then binds a DataSource or changes a SelectedIndex, which runs the form's handlers
 * at once, so the Enabled, Visible and selection state can be asserted right after each change.
 * The tests share static state: Global.WhichGrade, the Generals connection strings, the Both
 * counters and the form's transferWorker. Connection strings are put back in finally blocks, and
 * each test ends by hiding the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PajooheshConvert;
using Xunit;
using static DanaToAmoozyar2.Tests.MainFormTests;

namespace DanaToAmoozyar2.Tests
{
    /// <summary>The score report of the three-level sources and the primary-school student transfer.</summary>
    public class MainFormGuidanceScoreAndPrimaryStudentTests
    {
        /// <summary>
        /// Builds a lookup table with a value column named by the caller and a Title column. Value
        /// 0 gets an empty title and stands for the empty first choice, so List("ID", 0, 1401)
        /// gives an empty row and then a row for 1401.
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

        [Fact]
        public void InMigrationModeTheClassListIsOneAllItemWhoseValueIsZero()
        {
            var form = OpenMainForm();
            // Migration mode is set before the cascade runs so the class list is filled the
            // migration way.
            Global.WhichGrade = Global.DanaAppGrades.Migration;
            var years = Field<ComboBox>(form, "cbGNConfirmGrdDan");
            var grades = Field<ComboBox>(form, "cbGuidanceScoreSourceGrade");
            var classes = Field<ComboBox>(form, "cbGuidanceScoreSourceClass");

            // Binding leaves the empty row at index 0 selected, so grades stay off until a real
            // year (index 1) is chosen.
            years.DataSource = List("ID", 0, 1401);
            Assert.False(grades.Enabled);
            years.SelectedIndex = 1;
            Assert.True(grades.Enabled);
            // The grade list holds every row of Dana.dtGrades plus one extra entry.
            Assert.Equal(Dana.dtGrades.Rows.Count + 1, grades.Items.Count);

            // Index 2 is a real grade; index 0 is the empty entry.
            grades.SelectedIndex = 2;
            // The class list holds only this one item, which is selected with value 0, so the
            // transfer reads all classes of the grade.
            Assert.Equal(new[] { "همه " }, classes.Items.Cast<object>().Select(item => item.ToString()));
            Assert.Equal(0, classes.SelectedIndex);
            Assert.Equal(0, Convert.ToInt32(classes.SelectedValue));
            Assert.True(classes.Enabled);

            // Going back to the empty grade turns the class list off again.
            grades.SelectedIndex = 0;
            Assert.False(classes.Enabled);
            form.Hide();
        }

        [Fact]
        public void ChoosingTheEmptyGradeOfTheTransferSourceTurnsItsClassesAndStudentsOff()
        {
            var form = OpenMainForm();
            var classes = Field<ComboBox>(form, "cbPrimaryStudentSourceClass");
            var students = Field<DataGridView>(form, "dgvPrimarySourceStudents");
            // The controls are turned on first so the test proves that binding the grade list
            // turns them off.
            classes.Enabled = true;
            students.Enabled = true;

            // Both.AddEmptyRow puts an empty row in the bound list, and binding selects it, which
            // runs the same handler as picking the empty grade.
            Field<ComboBox>(form, "cbPrimaryStudentSourceGrade").DataSource = Both.AddEmptyRow(Dana.dtGrades);

            Assert.False(classes.Enabled);
            Assert.False(students.Enabled);
            form.Hide();
        }

        [Fact]
        public void LoadAndSendButtonsFollowTheGroupComboAndTheResultPanel()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabPPPTalar");
            var groups = Field<ComboBox>(form, "comboBoxAmoozyarGroup");
            var load = Field<Button>(form, "buttonLoadAmoozyar");
            var panel = Field<Panel>(form, "panelResult");
            var send = Field<Button>(form, "btnSichingSend");

            groups.DataSource = List("Serial", 0, 12);
            groups.Enabled = true;
            // The load button is on only while a real group (serial 12) is selected; the empty row
            // at index 0 turns it off.
            groups.SelectedIndex = 1;
            Assert.True(load.Enabled);
            groups.SelectedIndex = 0;
            Assert.False(load.Enabled);
            groups.SelectedIndex = 1;
            // Rebinding the grade-group list resets the group combo below it, so both the combo
            // and the load button go off even though group 12 was selected.
            Field<ComboBox>(form, "comboBoxAmoozyarGradeGroup").DataSource = List("Serial", 0, 3);
            Assert.False(groups.Enabled);
            Assert.False(load.Enabled);

            // The send button follows only the result panel's visibility.
            panel.Visible = true;
            Assert.True(send.Enabled);
            panel.Visible = false;
            Assert.False(send.Enabled);
            form.Hide();
        }

        [Fact]
        public void TheTransferButtonFollowsTheStudentGridAndTheTargetList()
        {
            var form = OpenMainForm();
            var students = Field<DataGridView>(form, "dgvPrimarySourceStudents");
            var target = Field<DataGridView>(form, "dgvPrimaryTargetStudents");
            var transfer = Field<Button>(form, "buttonTransfer");

            // The transfer button needs both grids enabled; either one off turns it off.
            students.Enabled = true;
            Assert.False(transfer.Enabled);
            target.Enabled = true;
            Assert.True(transfer.Enabled);
            students.Enabled = false;
            Assert.False(transfer.Enabled);

            students.Enabled = true;
            // Rebinding the graduation-year list turns the target grid off, and the transfer
            // button follows it.
            Field<ComboBox>(form, "cbPGNGradYear").DataSource = List("Serial", 0, 5);
            Assert.False(target.Enabled);
            Assert.False(transfer.Enabled);
            form.Hide();
        }

        [Fact]
        public void CheckAllTicksEveryStudentWhoseNationalCodeIsInTheColumnTheTransferReads()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabGH");
            var students = Field<DataGridView>(form, "dgvPrimarySourceStudents");
            students.Enabled = true;
            // After binding, the national codes land in cell 2, behind the check column at 0 and
            // one more column at 1.
            students.DataSource = new[]
            {
                new { NationalCode = 1234567890L, FirstName = "علی", LastName = "رضایی" },
                new { NationalCode = 1234567891L, FirstName = "مریم", LastName = "احمدی" }
            }.ToList();

            Field<Button>(form, "btnPrimarySourceStudentsCheckAll").PerformClick();
            // The check cells hold boxed booleans, so they are compared with true and false rather
            // than checked for null.
            Assert.All(students.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[0].Value));
            Assert.Equal(new object[] { 1234567890L, 1234567891L }, students.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));

            Field<Button>(form, "btnPrimarySourceStudentsUncheckAll").PerformClick();
            Assert.All(students.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells[0].Value));
            form.Hide();
        }

        [Fact]
        public void ThePreviewIsBuiltOnlyWhenSomeExamGroupIsUsedAndItsScoresAreReadFromTheSource()
        {
            var form = OpenMainForm();
            Global.WhichGrade = Global.DanaAppGrades.Migration;
            var groups = Field<ComboBox>(form, "comboBoxAmoozyarGroup");
            groups.DataSource = List("Serial", 0, 12);
            groups.SelectedIndex = 1;
            var classes = Field<ComboBox>(form, "cbGuidanceScoreSourceClass");
            classes.Items.Add(new ComboItem<string, int>("همه ", 0));
            classes.SelectedIndex = 0;
            classes.Enabled = true;
            Field<Button>(form, "buttonLoadAmoozyar").Enabled = true;
            // Sets the exam-group dialog's private loadedSerial to 12, the same serial as the
            // selected group, so the preview sees that group as loaded.
            SetField(form.GetType().GetField("frmWinExamGroupSelection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form), "loadedSerial", 12L);
            form.SelectedCourse = new List<int> { 5 };
            string connection = Generals.DbGeneral.GuideDanaDbConStr;
            // Points the guidance database at a connection the test expects to fail, so any read
            // there surfaces as a SqlException.
            Generals.DbGeneral.GuideDanaDbConStr = "Data Source=127.0.0.1,1;Initial Catalog=Dana_11240;User ID=sa;Password=1;Connect Timeout=3";
            try
            {
                // Picking none of the groups builds nothing.
                form.SelectedExamGroups = new List<long> { -1, -1, -1, -1, -1 };
                // The form rebuilds the preview when it is enabled again, as after a modal dialog
                // closes. Off, on, off runs one rebuild with no group picked and leaves the form
                // disabled so the next enable runs it again.
                form.Enabled = false;
                form.Enabled = true;
                form.Enabled = false;
                Assert.Equal(0, Field<TabControl>(form, "tabGuidanceScoreSourceCourses").TabPages.Count);

                // With a group picked the scores are read from the guidance database, which is not here.
                form.SelectedExamGroups = new List<long> { 7, 8, -1, -1, -1 };
                // With groups 7 and 8 picked, the rebuild reads scores, and the failing connection
                // raises the exception on the thread that set Enabled.
                Assert.ThrowsAny<System.Data.SqlClient.SqlException>(() => form.Enabled = true);
            }
            finally
            {
                Generals.DbGeneral.GuideDanaDbConStr = connection;
                // Under Mono a message box of a later test disables and enables every form again.
                form.SelectedCourse = new List<int>();
                form.Cursor = Cursors.Default;
                form.Hide();
            }
        }

        [Fact]
        public void SendingResetsTheCountersAndPostsTheModeWithTheCoursesGroupsAndTabs()
        {
            var form = OpenMainForm();
            ShowPage(form, "tabPPPTalar");
            var groups = Field<ComboBox>(form, "comboBoxAmoozyarGroup");
            groups.DataSource = List("Serial", 0, 12);
            groups.SelectedIndex = 1;
            Field<Panel>(form, "panelResult").Visible = true;
            // The form's transferWorker is replaced by a worker whose DoWork only records the
            // posted argument list and signals the event, so nothing is transferred.
            var worker = new BackgroundWorker();
            List<object> posted = null;
            var done = new ManualResetEvent(false);
            worker.DoWork += (s, e) => { posted = (List<object>)e.Argument; done.Set(); };
            SetField(form, "transferWorker", worker);
            // The counters start nonzero so the test shows that the click zeroes them before
            // posting.
            Both.Inserted = Both.Updated = Both.Exist = 3;
            Both.StdNotFound = true;

            // CloseMessageBoxes closes every message box the click raises and returns their
            // captions; exactly one, captioned "190", is expected.
            var captions = WizardTests.CloseMessageBoxes(() => Field<Button>(form, "btnSichingSend").PerformClick());

            // DoWork runs on a pool thread, so the test waits up to five seconds for it to record
            // the argument.
            Assert.True(done.WaitOne(5000));
            Assert.Equal(new[] { "190" }, captions);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { Both.Inserted, Both.Updated, Both.Exist });
            Assert.False(Both.StdNotFound);
            // Posted layout: the mode at index 0, then courses, the course dialog, the exam
            // groups, the loaded serial (12, the selected group) and the guidance-score tab
            // control.
            Assert.Same(form.SelectedCourse, posted[1]);
            Assert.Same(Field<frmCourses>(form, "frmSelectCourse"), posted[2]);
            Assert.Same(form.SelectedExamGroups, posted[3]);
            Assert.Equal(12L, posted[4]);
            Assert.Same(Field<TabControl>(form, "tabGuidanceScoreSourceCourses"), posted[5]);
            // Sending shows the progress bar; it is hidden so later tests start without it.
            Field<ProgressService.frmProgressBar>(form, "frmProgressBar").Hide();
            form.Cursor = Cursors.Default;
            form.Hide();
        }
    }
}
