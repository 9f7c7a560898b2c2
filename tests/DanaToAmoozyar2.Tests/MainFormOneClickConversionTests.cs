using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DanaToAmoozyar2.Properties;
using PajooheshConvert;
using Xunit;
using static DanaToAmoozyar2.Tests.MainFormTests;
using static DanaToAmoozyar2.Tests.WizardTests;

namespace DanaToAmoozyar2.Tests
{
    /// <summary>The one-click conversion of the main form.</summary>
    public class MainFormOneClickConversionTests
    {
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=Dana_11240;User ID=sa;Password=1;Connect Timeout=3";

        private static DataTable List(params int[] values)
        {
            var list = new DataTable();
            list.Columns.Add("ID", typeof(int));
            list.Columns.Add("Caption", typeof(string));
            foreach (int value in values)
                list.Rows.Add(value, value.ToString());
            return list;
        }

        /// <summary>
        /// The main form of a grade, with the grades of the work database and the periods of the
        /// student, course and score pages' lists (the value 1 among them).
        /// </summary>
        private static frmDanaToAmoozyar2 OpenForGrade(Global.DanaAppGrades grade, params int[] grades)
        {
            var form = OpenMainForm();
            Global.WhichGrade = grade;
            Dana.dtGrades = List(grades);
            foreach (var name in new[] { "cbScoreSourcePeriod", "cbCourseSourcePeriod", "cbDanaCourseType" })
                Field<ComboBox>(form, name).DataSource = Both.AddEmptyRow(List(1, 2));
            return form;
        }

        /// <summary>Clicks the convert button with the settings given, and puts the settings back.</summary>
        private static void ClickConvert(frmDanaToAmoozyar2 form, bool enabled)
        {
            object wasEnabled = Settings.Default["ConvertEnabled"], wasExit = Settings.Default["ExitOnFinish"];
            Settings.Default["ConvertEnabled"] = enabled;
            // Closing the main form would start the updater and end the test process.
            Settings.Default["ExitOnFinish"] = false;
            try
            {
                Assert.Empty(CloseMessageBoxes(() => Call(Field<Button>(form, "btnConvert"), "OnClick", EventArgs.Empty)));
            }
            finally
            {
                Settings.Default["ConvertEnabled"] = wasEnabled;
                Settings.Default["ExitOnFinish"] = wasExit;
            }
        }

        [Fact]
        public void TheConversionButtonShowsForTheGradesThatTheConversionNamesOnly()
        {
            var form = OpenMainForm();
            var button = Field<Button>(form, "btnConvert");
            // The Dana grade of OpenMainForm is not one of them.
            Assert.False(button.Visible);
            Global.WhichGrade = Global.DanaAppGrades.Guid;
            button.Visible = true;
            Call(form, "ConvertTab_Load", form, EventArgs.Empty);
            Assert.True(button.Visible);
            form.Hide();
        }

        [Fact]
        public void WithTheSettingOffTheClickDoesNothing()
        {
            var form = OpenForGrade(Global.DanaAppGrades.Paie, 10, 11);
            ClickConvert(form, false);

            foreach (var name in new[] { "cbScoreSourcePeriod", "cbCourseSourcePeriod", "cbDanaCourseType" })
                Assert.Equal(0, Field<ComboBox>(form, name).SelectedIndex);
            foreach (var name in new[] { "cbScoreSourceGrade", "cbCourseSourceGrade", "cbDanaCourse" })
                Assert.Null(Field<ComboBox>(form, name).DataSource);
            Assert.True(form.Visible);
            form.Hide();
        }

        [Fact]
        public void ConversionSelectsTheSamePeriodInTheStudentCourseAndScorePagesBeforeAnyQuery()
        {
            // No grade in the work database: the loop over the grades never starts, so nothing is
            // asked of a database and nothing is created.
            var form = OpenForGrade(Global.DanaAppGrades.Paie);
            ClickConvert(form, true);

            foreach (var name in new[] { "cbScoreSourcePeriod", "cbCourseSourcePeriod", "cbDanaCourseType" })
            {
                Assert.Equal(1, Field<ComboBox>(form, name).SelectedIndex);
                Assert.Equal(1, Field<ComboBox>(form, name).SelectedValue);
            }
            // Each period filled the grade list of its page, which holds the empty row alone.
            foreach (var name in new[] { "cbScoreSourceGrade", "cbCourseSourceGrade", "cbDanaCourse" })
            {
                Assert.True(Field<ComboBox>(form, name).Enabled);
                Assert.Equal(1, Field<ComboBox>(form, name).Items.Count);
            }
            Assert.Empty(form.SelectedCourse);
            Assert.True(form.Visible);
            form.Hide();
        }

        [Fact]
        public void HighSchoolConversionChoosesTheFirstGradeOnTheStudentPageAndStopsAtTheDanaDatabase()
        {
            var form = OpenForGrade(Global.DanaAppGrades.Paie, 10, 11);
            string connection = Generals.DbGeneral.HighDanaDbConStr;
            Generals.DbGeneral.HighDanaDbConStr = NoServer;
            try
            {
                // The student page's grade is chosen first, and its majors are read from the
                // high-school Dana database, which is not here.
                Assert.ThrowsAny<SqlException>(() => ClickConvert(form, true));

                Assert.Equal(1, Field<ComboBox>(form, "cbDanaCourse").SelectedIndex);
                Assert.Equal(10, Field<ComboBox>(form, "cbDanaCourse").SelectedValue);
                Assert.Equal(0, Field<ComboBox>(form, "cbCourseSourceGrade").SelectedIndex);
                Assert.Equal(0, Field<ComboBox>(form, "cbScoreSourceGrade").SelectedIndex);
                Assert.Equal(0, Field<ComboBox>(form, "cbDanaXamGrooh").Items.Count);
                Assert.Empty(form.SelectedCourse);
                Assert.True(form.Visible);
            }
            finally
            {
                Generals.DbGeneral.HighDanaDbConStr = connection;
                form.Hide();
            }
        }

        [Fact]
        public void GuidanceConversionChoosesTheFirstGradeOnTheStudentPageAndStopsAtTheDanaDatabase()
        {
            var form = OpenForGrade(Global.DanaAppGrades.Guid, 7, 8);
            var grade = Field<ComboBox>(form, "cbGuidanceSourceGrade");
            grade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            string connection = Generals.DbGeneral.GuideDanaDbConStr;
            Generals.DbGeneral.GuideDanaDbConStr = NoServer;
            try
            {
                // The guidance student page's grade is chosen first, and its classes are read from
                // the guidance Dana database, which is not here.
                Assert.ThrowsAny<SqlException>(() => ClickConvert(form, true));

                Assert.Equal(1, grade.SelectedIndex);
                Assert.Equal(-1, Field<ComboBox>(form, "cbLessonSourceGrade").SelectedIndex);
                Assert.Equal(-1, Field<ComboBox>(form, "cbGuidanceScoreSourceGrade").SelectedIndex);
                Assert.Empty(form.SelectedCourse);
                Assert.True(form.Visible);
            }
            finally
            {
                Generals.DbGeneral.GuideDanaDbConStr = connection;
                form.Hide();
            }
        }

        [Fact]
        public void OtherGradesConvertNothing()
        {
            var form = OpenForGrade(Global.DanaAppGrades.Others, 10, 11);
            foreach (var grade in new[] { Global.DanaAppGrades.Others, Global.DanaAppGrades.ElmMoalem, Global.DanaAppGrades.Medrese, Global.DanaAppGrades.Dana })
            {
                Global.WhichGrade = grade;
                ClickConvert(form, true);
                foreach (var name in new[] { "cbScoreSourcePeriod", "cbCourseSourcePeriod", "cbDanaCourseType" })
                    Assert.Equal(0, Field<ComboBox>(form, name).SelectedIndex);
                Assert.True(form.Visible);
            }
            form.Hide();
        }
    }
}
