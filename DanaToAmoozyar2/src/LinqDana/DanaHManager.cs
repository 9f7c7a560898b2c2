/*
 * Builds the lookup lists and score tables that selection screens bind to, by running LINQ to SQL
 * queries against the one data context held in Generals.DbGeneral.dbHDana. The filters follow a
 * chain that narrows step by step: a year (TimeYear), then a dore within it, then grade, major,
 * group codes and school codes. Each result is a list of anonymous rows, returned as a DataTable,
 * a plain list or the output of ToSortableList. Where addAll is set, a row carrying
 * Settings.Default.ALLSelect and code 0 is inserted at index 0. ResultsInDana instead sends its
 * query through GetDataTable, which runs the generated SQL directly with an SqlDataAdapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DanaToAmoozyar2.DalHigh;
using System.Windows.Forms;
using Behsaman;
using System.Data;
using DanaToAmoozyar2.Properties;
using PajooheshConvert;
using System.Data.SqlClient;

namespace LinqDana
{
    public class DanaHManager
    {
        /// <summary>
        /// Collects the distinct TimeYear values of Times, each with its text as Desc. The "all"
        /// row can be inserted into the same list only because its anonymous type has the same
        /// member names, order and types, so TimeYear must be an int here.
        /// </summary>
        internal static DataTable GetYears(bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            var years = from t in db.Times
                        select t.TimeYear;

            // Distinct is applied to the IQueryable before ToList, so duplicates are removed by
            // the query rather than in memory.
            var distinctYears = years.Distinct();
            var yearItems = distinctYears.Select(year => new { Desc = year.ToString(), TimeYear = year });
            var list = yearItems.ToList();
            if (addAll)
                list.Insert(0, new { Desc = Settings.Default.ALLSelect, TimeYear = 0 });
            return list.ToDataTable();
        }

        /// <summary>
        /// Finds the row of the current school year; it returns the last row index when no row
        /// matches, which is -1 for an empty table.
        /// </summary>
        internal static int GetCurrentYearIndex(DataTable years)
        {
            for (int index = 0; index < years.Rows.Count; index++)
            {
                // The cast throws unless the TimeYear column holds int values, which is how
                // GetYears builds it.
                int year = (int)years.Rows[index]["TimeYear"];
                // The target is the Persian year minus 1300 from month 7 on, and minus 1301 before
                // that. For example, 1402/08 gives 102 and 1402/03 gives 101.
                if (year == (DateTime.Now.ToPersianDate().Month > 6 ? DateTime.Now.ToPersianDate().Year - 1300 : DateTime.Now.ToPersianDate().Year - 1301))
                    return index;
            }
            return years.Rows.Count - 1;
        }

        /// <summary>
        /// Teachers who teach at least one course group in the given year and dore. The filters use
        /// equality, so passing 0 matches only rows stored with 0.
        /// </summary>
        internal static object GetTeachers(int yearId, int doreId)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            // TeacherCode is cast to int? so it can be compared with the course group's nullable
            // code. Grouping by code and both names keeps each teacher once, even one with several
            // groups.
            var teachers = (from t in db.Teachers
                            join cg in db.CourseGroups.Where(cg => cg.TimeYear == yearId && cg.TimeDore == doreId)
                                on (int?)t.TeacherCode equals cg.TeacherCode
                            group t by new
                            {
                                t.TeacherCode,
                                t.FirstName,
                                t.LastName
                            } into teacherGroup
                            select new
                            {
                                TeacherCode = teacherGroup.Key.TeacherCode,
                                FirstName = teacherGroup.Key.FirstName,
                                LastName = teacherGroup.Key.LastName
                            }).ToList();

            // Sorting happens in memory after ToList, on the names as stored. The Farsi character
            // normalization runs only afterwards, so it does not change the order.
            var result = teachers
                .OrderBy(t => t.LastName)
                .ThenBy(t => t.FirstName)
                .Select(t => new { t.TeacherCode, FirstName = t.FirstName.GetStandardFarsiCharcaters(), LastName = t.LastName.GetStandardFarsiCharcaters() });
            return result.ToList().ToSortableList();
        }

        /// <summary>
        /// One entry for every Times row of the year, not deduplicated, with the Discription column
        /// shown as Description. The "all" row uses TimeDore 0.
        /// </summary>
        internal static object GetDores(int yearId, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            var times = from tm in db.Times
                        where tm.TimeYear == yearId
                        select tm;

            var dores = (from tm in times
                         select new
                         {
                             Description = tm.Discription,
                             TimeDore = tm.TimeDore
                         }).ToList();
            if (addAll)
                dores.Insert(0, new { Description = Settings.Default.ALLSelect, TimeDore = 0 });
            return dores;
        }

        internal static object GetMajors(int yearId, int doreId, int gradeId, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            // Histories of the given year, dore and grade narrow down which majors actually have
            // students.
            var histories = from g in db.Histories
                            where g.Timeyear == yearId && g.TimeDore == doreId && g.Grade == gradeId
                            select g;

            // The distinct major codes are read from the database before the loop below uses them.
            var majorCodes = (from g in histories
                              select g.MajorCode).Distinct();

            var majorIds = (from majorCode in majorCodes
                            select new
                            {
                                MajorID = majorCode.Value
                            }).ToList();

            // One Majors query is sent for each distinct code. The resulting order follows the
            // order in which the codes came back, not the major names.
            var majors = new List<Major>();
            foreach (var item in majorIds)
            {
                majors.AddRange(db.Majors.Where(major => major.MajorCode == item.MajorID));
            }

            var result = majors.Select(major => new { Name = major.Name, MajorCode = major.MajorCode }).ToList();

            if (addAll)
                result.Insert(0, new { Name = Settings.Default.ALLSelect, MajorCode = 0 });

            return result;
        }

        /// <summary>
        /// Courses that have a course group in the year and dore, at one of the given schools and
        /// in one of the given groups. Each course appears once with its trimmed name and its
        /// units, ordered by code.
        /// </summary>
        internal static object GetCourses(int yearId, int doreId, int gradeId, double?[] groupList, int[] schoolCodes, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            // The school codes are widened to long so that Contains can be matched against
            // CourseGroups.SchoolCode inside the query.
            List<long> schoolCodeList = schoolCodes.Select(code => Convert.ToInt64(code)).ToList();

            // When the first element of groupList is 0, the whole where clause is false. The list
            // then holds only the "all" row, or nothing at all when addAll is false.
            var courses = (from c in db.Courses
                           join cg in db.CourseGroups on c.CourseCode equals cg.CourseCode
                           where cg.TimeYear == yearId && cg.TimeDore == doreId && schoolCodeList.Contains(cg.SchoolCode)
                                 && groupList[0] != 0 && groupList.Contains(cg.GroupCode)
                           group c by new
                           {
                               c.CourseCode,
                               Description = c.Name.Trim(),
                               c.Units
                           } into courseGroup
                           select new
                           {
                               // A course with no Units value gets 0, so the Units column is never
                               // null, and the "all" row matches with 0d.
                               Description = courseGroup.Key.Description,
                               CourseID = (int?)courseGroup.Key.CourseCode,
                               Units = courseGroup.Key.Units.HasValue ? courseGroup.Key.Units.Value : 0d
                           } into course
                           orderby course.CourseID
                           select course).ToList();

            if (addAll)
                courses.Insert(0, new { Description = Settings.Default.ALLSelect, CourseID = (int?)0, Units = 0d });

            return courses.ToSortableList();
        }

        /// <summary>
        /// Courses tied to a grade and major through MajorCourses. Unlike GetCourses, no year,
        /// dore, school or group filter applies, and each course appears once, ordered by code.
        /// </summary>
        internal static object GetMajorCourses(int gradeId, int majorId, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            var courses = (from c in db.Courses
                           join mc in db.MajorCourses on c.CourseCode equals mc.CourseCode
                           where mc.Grade == gradeId && mc.MajorCode == majorId
                           group c by new
                           {
                               c.CourseCode,
                               Description = c.Name.Trim()
                           } into courseGroup
                           select new
                           {
                               Description = courseGroup.Key.Description,
                               CourseID = (int?)courseGroup.Key.CourseCode
                           } into course
                           orderby course.CourseID
                           select course).ToList();

            if (addAll)
                courses.Insert(0, new { Description = Settings.Default.ALLSelect, CourseID = (int?)0 });

            return courses.ToSortableList();
        }

        /// <summary>
        /// Same filter and de-duplication as GetCourses, but without the Units column.
        /// </summary>
        internal static object GetGroupCourses(int yearId, int doreId, int gradeId, double?[] groupList, int[] schoolCodes, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            List<long> schoolCodeList = schoolCodes.Select(code => Convert.ToInt64(code)).ToList();

            var courses = (from c in db.Courses
                           join cg in db.CourseGroups on c.CourseCode equals cg.CourseCode
                           where cg.TimeYear == yearId && cg.TimeDore == doreId && schoolCodeList.Contains(cg.SchoolCode)
                                 && groupList[0] != 0 && groupList.Contains(cg.GroupCode)
                           group c by new
                           {
                               c.CourseCode,
                               Description = c.Name.Trim()
                           } into courseGroup
                           select new
                           {
                               Description = courseGroup.Key.Description,
                               CourseID = (int?)courseGroup.Key.CourseCode
                           } into course
                           orderby course.CourseID
                           select course).ToList();

            if (addAll)
            {
                courses.Insert(0, new { Description = Settings.Default.ALLSelect, CourseID = (int?)0 });
            }
            return courses.ToSortableList();
        }

        internal static object GetClassRooms(int yearId, int doreId, int gradeId, int majorId, int[] schoolCodes, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;

            // Classrooms are matched on year, dore, grade and major, and each row pairs the room's
            // Name_ with its ClassRoomCode.
            var classRooms = db.ClassRooms.Where(
                room => room.TimeYear == yearId && room.TimeDore == doreId && (room.Grade == gradeId) && (room.MajorCode == majorId))
                .Select(room => new { Desc = room.Name_, Groupe = room.ClassRoomCode });

            // Distinct runs after the projection, so it removes duplicate name and code pairs, and
            // the ordering by name follows it. The schoolCodes parameter is not used in this filter.
            var list = classRooms.Distinct().OrderBy(room => room.Desc).ToList();

            // The "all" row has Groupe 0, an int, so it fits the list's anonymous type.
            if (addAll)
                list.Insert(0, new { Desc = Settings.Default.ALLSelect, Groupe = 0 });
            return list;
        }

        /// <summary>
        /// Group codes in which students of the grade, major and schools have scores in that year
        /// and dore. The result is distinct, sorted ascending and has no "all" entry.
        /// </summary>
        internal static List<double?> GetGroupCodes(int yearId, int doreId, int gradeId, int majorId, int[] schoolCodes)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            List<int> listCodes = schoolCodes.ToList();

            // The history row must belong to the same year and dore as the score. Without that, a
            // student's history from another year could admit their scores here.
            var groupCodes = (from cs in db.CourseScores
                              join h in db.Histories on cs.StudentCode equals h.StudentCode
                              where cs.TimeYear == yearId && cs.TimeDore == doreId && h.Grade == gradeId && h.MajorCode == majorId
                                    && listCodes.Contains((int)h.SchoolCode)
                                    && h.Timeyear == yearId
                                    && h.TimeDore == doreId
                              select cs.GroupCode).Distinct();

            return (from groupCode in groupCodes
                    orderby groupCode
                    select groupCode).ToList();
        }

        internal static object GetGroups(int yearId, int doreId, int gradeId, int majorId, int[] schoolCodes, bool addAll)
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            List<int> listCodes = schoolCodes.ToList();

            // Same query as GetGroupCodes, but it reads GroupCode.Value so the list holds plain
            // doubles.
            var groupCodes = (from cs in db.CourseScores
                              join h in db.Histories on cs.StudentCode equals h.StudentCode
                              where cs.TimeYear == yearId && cs.TimeDore == doreId
                                    && h.Timeyear == yearId && h.TimeDore == doreId
                                    && h.Grade == gradeId && h.MajorCode == majorId
                                    && listCodes.Contains((int)h.SchoolCode)
                              select cs.GroupCode.Value).Distinct();

            var sortedCodes = groupCodes.OrderBy(groupCode => groupCode).ToList();

            // Desc is the group code turned into text, so group 101 is shown as "101".
            var groups = sortedCodes
                .Select(groupCode => new { GroupCode = groupCode, Desc = string.Format("{0}", groupCode) })
                .ToList();
            // The "all" row is added only when at least one real group exists, so an empty result
            // stays empty even when addAll is set.
            if (groups.Count >= 1)
            {
                if (addAll)
                    groups.Insert(0, new { GroupCode = 0d, Desc = Settings.Default.ALLSelect });
            }

            return groups.ToList();
        }

        /// <summary>
        /// Students whose history for the year and dore places them in the grade and major at one
        /// of the given schools.
        /// </summary>
        internal static object GetStudents(int yearId, int doreId, int gradeId, int majorId, int[] schoolCodes)
        {
            List<int> listCodes = schoolCodes.ToList();
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;

            var students = (from h in db.Histories
                            join s in db.Students on h.StudentCode equals s.StudentCode
                            where h.Timeyear == yearId && h.TimeDore == doreId && h.Grade == gradeId && h.MajorCode == majorId
                                  && listCodes.Contains(h.SchoolCode.Value)
                            select new
                            {
                                StudentID = h.StudentCode,
                                FirstName = s.FirstName,
                                LastName = s.LastName
                            }).ToList();

            // Ordering is done in memory by last name, then first name, before the names are
            // normalized to standard Farsi characters.
            var result = students.ToList()
                .OrderBy(student => student.LastName)
                .ThenBy(student => student.FirstName)
                .Select(student => new { StudentID = student.StudentID, FirstName = student.FirstName.GetStandardFarsiCharcaters(), LastName = student.LastName.GetStandardFarsiCharcaters() });

            return result.ToSortableList();
        }

        /// <summary>
        /// Students who have scores in one group in the year and dore and whose history matches the
        /// grade, major and schools.
        /// </summary>
        internal static object GetGroupStudents(int yearId, int doreId, int gradeId, int majorId, double groupId, int[] schoolCodes)
        {
            List<long> listCodes = schoolCodes.Select(code => Convert.ToInt64(code)).ToList();
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;

            // A student with several course scores in the group would appear once per score.
            // Grouping on code and names keeps each student once.
            var students = from cs in db.CourseScores
                           join h in db.Histories on cs.StudentCode equals h.StudentCode
                           where cs.TimeYear == yearId && cs.TimeDore == doreId && cs.GroupCode == groupId
                                 && h.Grade == gradeId && h.MajorCode == majorId
                                 && h.TimeDore == doreId && h.Timeyear == yearId
                                 && listCodes.Contains((long)h.SchoolCode.Value)
                           group h by new { StudentID = h.StudentCode, FirstName = h.Student.FirstName, LastName = h.Student.LastName } into studentGroup
                           select new { StudentID = studentGroup.Key.StudentID, FirstName = studentGroup.Key.FirstName, LastName = studentGroup.Key.LastName };

            var list = students.ToList();
            var result = list
                .OrderBy(student => student.LastName)
                .ThenBy(student => student.FirstName)
                .Select(student => new { student.StudentID, FirstName = student.FirstName.GetStandardFarsiCharcaters(), LastName = student.LastName.GetStandardFarsiCharcaters() });

            return result.ToSortableList();
        }

        /// <summary>
        /// Runs a LINQ to SQL query as raw SQL to get a typed DataTable. A null query returns an
        /// empty table.
        /// </summary>
        private static DataTable GetDataTable(object query, HighDanaDbDataContext db)
        {
            if (query == null)
            {
                return new DataTable();
            }
            // GetCommand produces the SQL command and parameters for the query on the context's
            // own connection, which is opened here and closed in the finally block.
            IDbCommand command = db.GetCommand(query as IQueryable);
            SqlDataAdapter adapter = new SqlDataAdapter
            {
                SelectCommand = (SqlCommand)command
            };
            DataTable table = new DataTable();
            try
            {
                command.Connection.Open();
                // FillSchema runs before Fill so that column types and keys come from the source,
                // not from values inferred during the fill.
                adapter.FillSchema(table, SchemaType.Source);
                adapter.Fill(table);
            }
            catch
            {
                return new DataTable();
            }
            finally
            {
                command.Connection.Close();
            }

            return table;
        }

        /// <summary>
        /// Every EnumExamModelTypes entity, with the highest Code first.
        /// </summary>
        internal static List<EnumExamModelType> GetExamModelTypes()
        {
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            var types = from type in db.EnumExamModelTypes orderby type.Code descending select type;
            return types.ToList();
        }

        /// <summary>
        /// The scores of a course for the students of a grade and major (0 for every major), under
        /// the names that the score preview binds: cnkoto (the student's code), Name and std_TvTag
        /// (the national code), then the course's five group scores, 0 where none is given.
        /// </summary>
        internal static DataTable ResultsInDana(int yearId, int doreId, int gradeId, int majorId, int courseId, int[] schoolCodes)
        {
            // The school codes are widened to long to match the cast of the history's SchoolCode
            // in the filter below.
            List<long> listCodes = schoolCodes.Select(code => Convert.ToInt64(code)).ToList();
            HighDanaDbDataContext db = Generals.DbGeneral.dbHDana;
            // The majorId == 0 test sits inside the query, so 0 lifts the major filter instead of
            // matching a stored code.
            var results = from cs in db.CourseScores
                          join h in db.Histories on cs.StudentCode equals h.StudentCode
                          where cs.TimeYear == yearId && cs.TimeDore == doreId && cs.CourseCode == courseId
                                && h.Timeyear == yearId && h.TimeDore == doreId && h.Grade == gradeId
                                && (majorId == 0 || h.MajorCode == majorId)
                                && listCodes.Contains((long)h.SchoolCode.Value)
                          orderby h.Student.LastName, h.Student.FirstName
                          select new
                          {
                              // The ?? operators are translated into the SQL, so null names become
                              // empty text and missing scores become 0. A student with no first
                              // name gets a trailing space after the last name.
                              cnkoto = cs.StudentCode,
                              Name = (h.Student.LastName ?? "") + " " + (h.Student.FirstName ?? ""),
                              std_TvTag = h.Student.NationalCode,
                              Score1 = cs.Score1 ?? 0,
                              Score2 = cs.Score2 ?? 0,
                              Score3 = cs.Score3 ?? 0,
                              Score4 = cs.Score4 ?? 0,
                              Score5 = cs.Score5 ?? 0
                          };
            // The IQueryable itself is passed, not a list, so the table's columns take the member
            // names above and GetDataTable runs the SQL.
            return GetDataTable(results, db);
        }
    }
}
