using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using DanaToAmoozyar2.DalGuide;
using DanaToAmoozyar2.DalHigh;
using LinqDana;
using Xunit;

namespace DanaToAmoozyar2.Tests
{
    public class LinqDanaTests
    {
        /// <summary>
        /// Calls a private static method by name, so renaming these helpers breaks the tests.
        /// </summary>
        private static object Call(Type type, string method, params object[] args)
        {
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        private static DataTable Years(params object[][] rows)
        {
            var table = new DataTable();
            table.Columns.Add("Serial", typeof(long));
            table.Columns.Add("LowerDate", typeof(DateTime));
            table.Columns.Add("UpperDate", typeof(DateTime));
            foreach (var row in rows)
                table.Rows.Add(row);
            return table;
        }

        [Fact]
        public void AmoozyarCurrentYearIsTheRealYearWhoseRangeHoldsToday()
        {
            DateTime now = DateTime.Now;
            var years = Years(new object[] { 0L, now.AddYears(-5), now.AddYears(5) },
                              new object[] { 7L, now.AddYears(-2), now.AddYears(-1) },
                              new object[] { 8L, now.AddMonths(-3), now.AddMonths(6) });
            // Row 0 also spans today but is not a real year. Only serial 8's range holds today,
            // giving index 2; if no range holds today, the result is 0.
            Assert.Equal(2, AmoozyarManager.GetCurrentYearIndex(years));

            var past = Years(new object[] { 0L, now.AddYears(-5), now.AddYears(5) },
                             new object[] { 7L, now.AddYears(-2), now.AddYears(-1) });
            Assert.Equal(0, AmoozyarManager.GetCurrentYearIndex(past));
        }

        [Fact]
        public void HighDanaCurrentYearFollowsTheSchoolYearOfThePersianCalendar()
        {
            var calendar = new PersianCalendar();
            int schoolYear = calendar.GetYear(DateTime.Now) - (calendar.GetMonth(DateTime.Now) > 6 ? 1300 : 1301);
            var years = new DataTable();
            years.Columns.Add("Desc", typeof(string));
            years.Columns.Add("TimeYear", typeof(int));
            years.Rows.Add("همه", 0);
            years.Rows.Add("", schoolYear - 1);
            years.Rows.Add("", schoolYear);
            years.Rows.Add("", schoolYear + 1);
            // The row whose TimeYear equals the school year is chosen.
            Assert.Equal(2, DanaHManager.GetCurrentYearIndex(years));

            years.Rows.RemoveAt(2);
            // With that row gone, index 2, now the following year, is still returned.
            Assert.Equal(2, DanaHManager.GetCurrentYearIndex(years));
            // An empty table gives -1 here, where the Dana lookup falls back to 0.
            Assert.Equal(-1, DanaHManager.GetCurrentYearIndex(years.Clone()));
        }

        [Fact]
        public void MobileNumbersAreKeptOrGivenTheirLeadingZeroInEveryTransfer()
        {
            foreach (var check in new Func<string, string>[]
            {
                no => { var args = new object[] { no, null }; return (bool)Call(typeof(TransferManager), "PhoneNoCheck", args) ? (string)args[1] : null; },
                no => { var args = new object[] { no, null }; return (bool)Call(typeof(TransferManagerDabestan), "C_Mobile", args) ? (string)args[1] : null; },
                no => { var args = new object[] { no, null }; return (bool)Call(typeof(TransferManagerGuide), "TryFormatMobileNo", args) ? (string)args[1] : null; },
            })
            {
                Assert.Equal("09121234567", check("09121234567"));
                // A ten-digit number starting with 9 gets its leading zero; landlines, short
                // numbers and empty text are rejected.
                Assert.Equal("09121234567", check("9121234567"));
                Assert.Null(check("02112345678"));
                Assert.Null(check("912123"));
                Assert.Null(check(""));
            }
        }

        [Fact]
        public void PackedBirthDatesBecomeMiladiDatesAndBadOnesTheFirstDayOf1300()
        {
            var calendar = new PersianCalendar();
            DateTime fallback = calendar.ToDateTime(1300, 1, 1, 0, 0, 0, 0);
            foreach (var convert in new[]
            {
                Tuple.Create(typeof(TransferManager), "MilaadiDate"),
                Tuple.Create(typeof(TransferManagerDabestan), "LongDateToDateTime"),
                Tuple.Create(typeof(TransferManagerGuide), "ToMiladiDate"),
            })
            {
                // Birth dates are packed as yymmdd of the Persian year minus 1300: 650312 is
                // 1365/03/12.
                Assert.Equal(calendar.ToDateTime(1365, 3, 12, 0, 0, 0, 0), Call(convert.Item1, convert.Item2, (int?)650312));
                Assert.Equal(fallback, Call(convert.Item1, convert.Item2, (int?)null));
                // A null date or an impossible one, such as month 13 in 651340, falls back to
                // 1300/01/01.
                Assert.Equal(fallback, Call(convert.Item1, convert.Item2, (int?)651340));
            }
        }

        [Fact]
        public void ParentsJobCodesBecomeTitles()
        {
            Assert.Equal("آموزش و پرورش", HighYearInfo.GetJobName(4));
            // An unknown code gives an empty title, while the guidance lookup gives a fixed title
            // even for code 0.
            Assert.Equal("", HighYearInfo.GetJobName(77));
            Assert.Equal("بازنشسته", Call(typeof(TransferManagerGuide), "GetJobTitle", (int)JobStatus.Retired));
            Assert.Equal("سایر", Call(typeof(TransferManagerGuide), "GetJobTitle", 0));
        }
    }
}
