using System;
using System.Data;
using System.Globalization;
using System.Linq;
using PajooheshConvert;
using Xunit;

namespace DanaToAmoozyar2.Tests
{
    /// <summary>
    /// Tests replace the static lists on Dana, so each test resets the state it reads.
    /// </summary>
    public class DanaTests
    {
        /// <summary>
        /// Makes the given level the school's level, rebuilds the grade table from empty and
        /// returns its IDs in row order.
        /// </summary>
        private static int[] GradeIds(Global.DanaAppGrades grade)
        {
            Global.SetSchool((short)grade, true, new[] { 11240 });
            Dana.dtGrades = new DataTable();
            Dana.MakeGrades();
            return Dana.dtGrades.Rows.Cast<DataRow>().Select(r => (int)r["ID"]).ToArray();
        }

        [Fact]
        public void GradeListFollowsTheSchoolLevelAndCourseTypesAreFixed()
        {
            Assert.Equal(new[] { 0, 1, 2, 3, 32 }, GradeIds(Global.DanaAppGrades.App4));
            Assert.Equal(new[] { 0, 1, 2, 4, 5 }, GradeIds(Global.DanaAppGrades.A3_5));
            Assert.Equal(new[] { 0, 1, 2, 4, 8, 16, 32 }, GradeIds(Global.DanaAppGrades.App5));
            Assert.Equal(new[] { 0, 1, 2 }, GradeIds(Global.DanaAppGrades.Raahnamaei));

            Dana.dtCoursesType = new DataTable();
            Dana.MakeCoursesType();
            Assert.Equal(new[] { 1, 2, 3, 4 }, Dana.dtCoursesType.Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
        }

        [Fact]
        public void CurrentYearIsTheSchoolYearOfThePersianCalendarOrTheAllRow()
        {
            var calendar = new PersianCalendar();
            // Same rule the code uses: from month 7 on, the school year is the Persian year minus
            // 1300, otherwise minus 1301. Month 8 of 1403 gives 103; month 3 of 1403 gives 102.
            int schoolYear = calendar.GetYear(DateTime.Now) - (calendar.GetMonth(DateTime.Now) > 6 ? 1300 : 1301);
            var years = new DataTable();
            years.Columns.Add("ID", typeof(int));
            years.Columns.Add("Name", typeof(string));
            years.Rows.Add(0, "همه");
            years.Rows.Add(schoolYear - 1, (schoolYear - 1).ToString());
            years.Rows.Add(schoolYear, schoolYear.ToString());
            // Index 2 is the row whose ID equals the school year. Without such a row the result
            // falls back to 0, the "all" row.
            Assert.Equal(2, Dana.CurrentYearIndex(years));

            years.Rows.RemoveAt(2);
            Assert.Equal(0, Dana.CurrentYearIndex(years));
        }

        [Fact]
        public void ListsStartWithAnEmptyRowWhoseValueIsZero()
        {
            var years = new DataTable();
            years.Columns.Add("Serial", typeof(long));
            years.Columns.Add("Title", typeof(string));
            years.Columns.Add("LowerDate", typeof(DateTime));
            years.Rows.Add(7L, "1403-1404", DateTime.Today);

            DataTable list = Both.AddEmptyRow(years);

            Assert.Equal(2, list.Rows.Count);
            Assert.Equal(0, Convert.ToInt32(list.Rows[0]["Serial"]));
            Assert.Equal("", list.Rows[0]["Title"]);
            Assert.Equal(7L, list.Rows[1]["Serial"]);
            // AddEmptyRow returns a new table and leaves its input with its single row.
            Assert.Single(years.Rows.Cast<DataRow>());
        }
    }
}
