/*
 * Builds lookup lists (years, terms, classes, courses, teachers, students) and a course score
 * table from the database context at Generals.DbGeneral.dbGDana, for a caller to bind. Each method
 * filters by year and, where it takes them, grade, school codes, class or term, then projects rows
 * into anonymous objects. Optional leading rows use a key of 0 to stand for a prompt or "all".
 * Results come back as a DataTable, through ToSortableList, or as a plain list, and no state is
 * kept between calls.
 */
using System;
using System.Data;
using System.Linq;
using Behsaman;
using DanaToAmoozyar2;
using DanaToAmoozyar2.DalGuide;

namespace LinqDana
{
    public class DanaGManager
    {
        internal static DataTable GetTimesFor__semester(bool addPlaceholder)
        {
            var dbGDana = Generals.DbGeneral.dbGDana;

            // Distinct runs before the placeholder is added, so each real year appears once. The
            // placeholder's anonymous type must match the projected one exactly, which means
            // TimeYear must be an int for Insert to compile.
            var _times = (from t in dbGDana.Times
                         select t.TimeYear).Distinct().Select(y => new {Desc = y.ToString(), TimeYear = y}).ToList();

            if (addPlaceholder)
                _times.Insert(0, new {Desc = "سال", TimeYear = 0});


            return _times.ToDataTable();
        }

        internal static object GetStudentsFor_Semester_Class_Lesson(int yearId, int gradeId, int classId, int[] listCodes)
        {
            // An empty listCodes matches no school, so the result is empty. A null listCodes
            // throws here.
            var codes = listCodes.ToList();

            var dbGDana = Generals.DbGeneral.dbGDana;
            // The join yields one row per matching history row, so a student with two matching
            // histories appears twice.
            var results = (from his in dbGDana.Histories
                           join stu in dbGDana.Students on his.StudentCode equals stu.StudentCode
                           where his.TimeYear == yearId &&
                                 his.Grade == gradeId &&
                                 codes.Contains((int) his.SchoolCode) &&
                                 his.ClassCode == classId
                           select new {his, stu}).Select(std => new {std.stu.NationalCode, std.stu.FirstName, std.stu.LastName}).ToList();

            // Sorting happens in memory after Persian character normalisation, so names differing
            // only in character variants sort together.
            return results.Select(std => new
            {
                std.NationalCode,
                FirstName = std.FirstName.GetStandardFarsiCharcaters(),
                LastName = std.LastName.GetStandardFarsiCharcaters()
            }).OrderBy(std => std.LastName).ThenBy(std => std.FirstName).ToSortableList();
        }

        /// <summary>
        /// Classes come back ordered by ClassCode, and the "all classes" row is placed first.
        /// </summary>
        internal static object GetClassesFor_Semester_Grade(int yearId, int gradeId, bool addAll)
        {
            var dbGDana = Generals.DbGeneral.dbGDana;
            var _classes =  (from c in dbGDana.ClassGroups
                           where c.TimeYear == yearId &&
                                 c.Grade == gradeId
                           orderby c.ClassCode
                           select new { Desc = c.ClassName, c.ClassCode }).Select(ms => new { ms.Desc, ClassNo = ms.ClassCode }).ToList();
            // ClassNo 0 for "all" is the same value LoadCourseScores treats as every class.
            if (addAll)
                _classes.Insert(0, new { Desc = "همه کلاسها", ClassNo = 0 });

            return _classes.ToSortableList();
        }

        internal static object GetLessonsFor_Semester_Grade(int yearId, int gradeId, int[] listCodes, bool addAll)
        {
            // The codes are widened to long to match the cast of SchoolCode in the query below.
            var codes = listCodes.Select(code => Convert.ToInt64(code)).ToList();

            var dbGDana = Generals.DbGeneral.dbGDana;

            // A course offered in several course groups repeats after the join. Distinct on Title
            // and Serial collapses those repeats, and the list is then sorted again by Serial.
            var results = (from c in dbGDana.Courses
                           join cg in dbGDana.CourseGroups on c.CourseCode equals cg.CourseCode
                           where cg.TimeYear == yearId &&
                                 codes.Contains((long) cg.SchoolCode) &&
                                 cg.Grade == gradeId
                           orderby c.CourseCode
                           select new {c, cg}).Select(or => new
                           {Title = or.c.CourseName, Serial = or.c.CourseCode}).Distinct().OrderBy(or =>or.Serial).ToList();

            if (addAll)
                results.Insert(0, new
                {
                    Title = "همه دروس",
                    Serial = 0
                });

            return results.ToSortableList();
        }

        /// <summary>
        /// The scores of a course for the students of a grade and class (0 for every class):
        /// NationalCode, FirstName and LastName, then one score per exam group. The columns of the
        /// groups marked -1 are dropped, so the scores of the used groups follow in order from
        /// column 3.
        /// </summary>
        internal static DataTable LoadCourseScores(int yearId, int gradeId, int classId, int courseCode, System.Collections.Generic.List<long> examGroups)
        {
            var dbGDana = Generals.DbGeneral.dbGDana;
            // The join on both StudentCode and TimeYear ties each score to that student's history
            // row for the same year, so Grade and ClassCode are checked for that year.
            var results = (from cs in dbGDana.CourseScores
                           join his in dbGDana.Histories on new { cs.StudentCode, cs.TimeYear } equals new { his.StudentCode, his.TimeYear }
                           join stu in dbGDana.Students on his.StudentCode equals stu.StudentCode
                           where cs.TimeYear == yearId &&
                                 cs.CourseCode == courseCode &&
                                 his.Grade == gradeId &&
                                 (classId == 0 || his.ClassCode == classId)
                           select new { stu.NationalCode, stu.FirstName, stu.LastName, cs.Score1, cs.Score2, cs.Score3, cs.Score4, cs.Score5 }).ToList();

            // Names are sorted before normalisation here, while the student list is sorted after
            // it.
            DataTable scores = results.OrderBy(std => std.LastName).ThenBy(std => std.FirstName).Select(std => new
            {
                std.NationalCode,
                FirstName = std.FirstName.GetStandardFarsiCharcaters(),
                LastName = std.LastName.GetStandardFarsiCharcaters(),
                std.Score1,
                std.Score2,
                std.Score3,
                std.Score4,
                std.Score5
            }).ToDataTable();
            // Only the first five exam groups are checked. For example, with examGroups [10, -1,
            // 12], Score2 is removed, leaving Score1 and Score3 after the three name columns.
            // Score4 and Score5 stay because the list has no entries for them.
            for (int i = Math.Min(examGroups.Count, 5) - 1; i >= 0; i--)
                if (examGroups[i] == -1)
                    scores.Columns.Remove("Score" + (i + 1));
            return scores;
        }

        internal static object GetTeachersFor_Semester_Dore(int yearId, int doreId)
        {
            var dbGDana = Generals.DbGeneral.dbGDana;
            // The cast to long? makes the join key types equal, and course groups whose
            // TeacherCode is null never match.
            var results = (from t in dbGDana.Teachers
                           join cg in dbGDana.CourseGroups on (long?)t.TeacherCode equals cg.TeacherCode
                           where cg.TimeYear == yearId &&
                                 cg.TimeDore == doreId
                           select new { t, cg }).Select(std => new
                           {
                               std.t.TeacherCode,
                               std.t.FirstName,
                               std.t.LastName
                           }).GroupBy(t => new { t.TeacherCode, t.FirstName, t.LastName }).Select(sc => new
                           {
                               sc.Key.TeacherCode,
                               sc.Key.FirstName,
                               sc.Key.LastName
                           }).ToList();

            // Names are normalised in memory, then sorted by last name and first name.
            var items = (from elemant in results
                         select new { elemant.TeacherCode, FirstName = elemant.FirstName.GetStandardFarsiCharcaters(), LastName = elemant.LastName.GetStandardFarsiCharcaters(),  }).OrderBy(e=>e.LastName).ThenBy(e=>e.FirstName).ToList();

            return items.ToSortableList();
        }

        internal static object GetDoresFor_Semester(int YearID, bool addAll)
        {
            var dbGDana = Generals.DbGeneral.dbGDana;

            // No ordering is applied, so rows keep the order in which the source returns them.
            var results = (from t in dbGDana.Times
                          where t.TimeYear == YearID
                          select new {t.Description, t.TimeDore}).Select(s => new
                          {
                              s.Description,
                              s.TimeDore
                          }).ToList();

            // TimeDore 0 stands for every term in the "all" row.
            if (addAll)
                results.Insert(0, new
                {
                    Description = "همه دوره‌ها",
                    TimeDore = 0
                });

            // This list is returned as is, without the ToSortableList wrapping used by the other
            // list methods.
            return results;
        }
    }
}
