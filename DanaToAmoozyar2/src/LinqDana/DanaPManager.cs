/*
 * Reads school data (years, periods, grades, classes, students, teachers, majors, courses and
 * topic scores) from the shared Generals.DbGeneral.dbPDana context and shapes it into lists and
 * DataTables. Most methods take a year plus optional grade, period or school filters and project
 * rows into anonymous types. Some insert a leading "all" entry with key 0 so the first choice
 * means no filter. GetScoreTable builds both score grids, giving one row per student with an
 * average for each exam group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using DanaToAmoozyar2.Dal;
using Behsaman;

namespace LinqDana
{

    public class DanaPManager
    {

       /// <summary>
       /// Its values 1 to 3 are matched against Majors.ScoreModel, and GetScoreTable also iterates
       /// them as the ExamModel values 1 to 3, one column pair each.
       /// </summary>
       public enum ScoreModels
        {
            Desc1 = 1,
            Desc2 = 2,
            Scor3 = 3
        }
    

        /// <summary>
        /// Inner-joins classes to their majors, so a class whose MajorCode matches no major is
        /// dropped.
        /// </summary>
        internal static object GetGradesByScoreModel(int yearId, int doreId, ScoreModels scoreModel)
        {
            var myDbDana = Generals.DbGeneral.dbPDana;

            var query = from cg in myDbDana.ClassGroups
                        join m in myDbDana.Majors
                        on cg.MajorCode
                        equals m.MajorCode
                        where cg.TimeYear == yearId
                        && cg.TimeDore == doreId
                        && m.ScoreModel.Value == (int)scoreModel
                        orderby cg.Grade
                        select new
                            {
                                // Grade values 1, 2, 4, 8, 16 and 32 each get their own label; any
                                // other grade gets the final default label.
                                Serial = cg.Grade.Value,
                                Title =
                                    (cg.Grade == 1
                                         ? "پایه اول"
                                         : cg.Grade == 2 ? "پایه دوم" : cg.Grade == 4 ? "پایه سوم" : cg.Grade == 8 ? "پیش دانشگاهی" : cg.Grade == 16 ? "فراگیر" : cg.Grade == 32 ? "اقامت گاه نیمه منفی دو" : "تجربی")
                            };

            // Distinct runs over the Serial and Title pair, so the many classes of one grade give
            // a single entry.
            return query.Distinct().ToList();
        }

        internal static DataTable GetYears(bool addAll)
        {
            var myDBDana = Generals.DbGeneral.dbPDana;
            // Each year appears once, whatever number of periods it has; Desc is the year
            // formatted with the invariant culture.
            var times=(from t in myDBDana.Times
                              select t.TimeYear).Distinct().Select(time => new {Desc=time.ToString(CultureInfo.InvariantCulture),TimeYear=time}).ToList();
            
            // The inserted item has the same anonymous shape as the query rows, so it fits in the
            // same list; TimeYear 0 marks "all".
            if (addAll)
                times.Insert(0,new {Desc=Consts.AllDores,TimeYear=0});

            return times.ToDataTable();
        }

        internal static object GetDoreInYear(int yearId, bool addAll)
        {
            var myDBDana = Generals.DbGeneral.dbPDana;
            var list = (from t in myDBDana.Times
                        where t.TimeYear == yearId
                        select new
                            {
                                Description = t.Description,
                                TimeDore = t.TimeDore
                            }).ToList();

            // Description and TimeDore are in the same order and of the same types as the query's
            // projection, so Insert accepts the item at index 0.
            if (addAll)
                list.Insert(0,new {Description=Consts.AllDores,TimeDore=0 });

            return list;
        }

        internal static object GetClassInGradeInYear(int yearId, int gradeId, int[] schoolCodes, bool allSelect, bool IsTherapeutic)
        {
            var myDBDana = Generals.DbGeneral.dbPDana;
            // Only classes whose SchoolCode is in schoolCodes pass; an empty array gives an empty
            // list apart from any inserted "all" item.
            var query = (from cg in myDBDana.ClassGroups
                         where cg.Grade == gradeId && cg.TimeYear == yearId && schoolCodes.Contains(cg.SchoolCode)
                         orderby cg.ClassCode
                         select new
                             {
                                 Desc = cg.ClassName,
                                 ClassNo = cg.ClassCode
                             }).ToList();

            // Both branches of the conditional build the same anonymous type, so one Insert serves
            // both; IsTherapeutic only picks the label, and ClassNo stays 0.
            if (allSelect)
                query.Insert(0, IsTherapeutic ? new { Desc = Consts.AllHelpers, ClassNo = 0 } : new { Desc = Consts.AllClasses, ClassNo = 0 });

            return query;
        }



        internal static object GetStdsInYear(int yearId, int gradeId, int classId, int[] schoolCodes)
        {
            var myDBDana = Generals.DbGeneral.dbPDana;
            // A history row with no SchoolCode passes the school filter, so students without a
            // recorded school are still listed.
            var query = (from h in myDBDana.Histories
                         join s in myDBDana.Students
                         on h.StudentCode equals s.StudentCode
                         where h.TimeYear == yearId && h.Grade == gradeId && h.ClassCode == classId &&
                         (!h.SchoolCode.HasValue || schoolCodes.Contains(h.SchoolCode.Value))
                         select new
                             {
                                 NationalCode=h.Student.NationalCode,
                                 FirstName = h.Student.FirstName,
                                 LastName = h.Student.LastName
                             }).ToList();

            // Sorting and GetStandardFarsiCharcaters run in memory after ToList. The order uses
            // the names before that normalization, so it is by last name, then first name.
            return query.OrderBy(t => t.LastName).ThenBy(t => t.FirstName).Select(t => new {t.NationalCode, FirstName = t.FirstName.GetStandardFarsiCharcaters(), LastName = t.LastName.GetStandardFarsiCharcaters()}).ToSortableList();
        }


        internal static object GetClassTeachersInGrade(int yearId, int gradeId, int[] schoolsCode)
        {
            var myDb = Generals.DbGeneral.dbPDana;
            var classGroups = from c in myDb.ClassGroups
                               where c.TimeYear == yearId && c.Grade == gradeId && schoolsCode.Contains(c.SchoolCode)
                               select c;


            var teachers = myDb.Teachers;

            // The class's TeacherCode is converted to Int64 to match Teachers.TeacherCode. Being
            // an inner join, it drops classes whose code matches no teacher.
            var query = from cls in classGroups
                        join teacher in teachers
                        on Convert.ToInt64(cls.TeacherCode) equals teacher.TeacherCode
                        
                        orderby cls.ClassCode

                        select new 
                            {
                                cls.ClassName,
                                cls.ClassCode,
                                teacher.TeacherCode,
                                TeacherLName=teacher.LastName,
                                TeacherFName=teacher.FirstName
                            };

            // The query runs only here; classGroups and teachers are still deferred queries until
            // ToSortableList enumerates them.
            return query.ToSortableList();
        }


        internal static object GetALLScoringModels()
        {
            var myDBDana = Generals.DbGeneral.dbPDana;
            // Gives one entry per major, not per model, so several entries can share a
            // ScoreModelId; they are ordered by that id.
            return (from modelMajor in myDBDana.Majors
                    select new
                        {
                            ScoreModelId = modelMajor.ScoreModel,
                            Title = modelMajor.MajorName
                        }).OrderBy(s => s.ScoreModelId).ToList();
        }

        /// <summary>
        /// The courses scored in the year and period (-1 for every period) among the students of
        /// the grade (0 for every grade) whose class follows the score model: CourseCode and Title.
        /// </summary>
        internal static object GetScoredCourses(int yearId, int doreId, int gradeId, short scoreModel)
        {
            var myDbDana = Generals.DbGeneral.dbPDana;
            // Histories are matched on the student and year pair, then classes on the year and
            // class pair. When doreId is -1, both period conditions are skipped.
            var courses = (from ts in myDbDana.TopicScores
                           join h in myDbDana.Histories on new { ts.StudentCode, ts.TimeYear } equals new { h.StudentCode, h.TimeYear }
                           join cg in myDbDana.ClassGroups on new { h.TimeYear, h.ClassCode } equals new { cg.TimeYear, cg.ClassCode }
                           join m in myDbDana.Majors on cg.MajorCode equals m.MajorCode
                           join c in myDbDana.Courses on ts.CourseCode equals c.CourseCode
                           where ts.TimeYear == yearId && (doreId == -1 || (ts.TimeDore == doreId && cg.TimeDore == doreId))
                                 && (gradeId == 0 || h.Grade == gradeId) && m.ScoreModel == scoreModel
                           select new { c.CourseCode, c.CourseName }).Distinct().ToList();

            // Distinct above keeps each course once, however many students were scored in it. The
            // order and name normalization run in memory.
            return courses.OrderBy(c => c.CourseCode).Select(c => new { c.CourseCode, Title = c.CourseName.GetStandardFarsiCharcaters() }).ToSortableList();
        }


        /// <summary>
        /// Returns every row matching all five keys; an empty list means the student has no score
        /// of that exam model.
        /// </summary>
        internal static List<TopicScore> GetStudentTopicScores(int yearId, int doreId, int courseCode, long stdCode,int examModel)
        {
           return (from mhs in Generals.DbGeneral.dbPDana.TopicScores
                   where mhs.TimeYear == yearId 
                   && mhs.TimeDore == doreId 
                   && mhs.CourseCode == courseCode 
                   && mhs.StudentCode == stdCode
                   && mhs.ExamModel ==examModel 
                   select mhs).ToList();
        }

        /// <summary>
        /// The topic scores of a course for the students of a grade (0 for every grade), under the
        /// names that the descriptive scores' grid binds: the student's national code
        /// (the cell the send matches a student on), father's name and family name, then for each
        /// exam group (ExamModel 1 to 3) its code and the student's average topic score.
        /// </summary>
        internal static DataTable ResultsInDana(int yearId, int doreId, int gradeId, int courseCode)
        {
            // A null score model switches off the major filter in GetScoreTable. The nine names
            // fill three fixed columns and three code-and-average pairs.
            return GetScoreTable(yearId, doreId, gradeId, courseCode, null,
                new[] { "محل برگزاری", "کد شیفت", "پایه", "نوبت دوم", "حضور دوم", "خلوت", "حضور خلوت", "نوبت جبرانی", "حضور جبرانی" });
        }

        /// <summary>
        /// The same table for the students whose class follows the score model, under the names
        /// that the numeric scores' grid binds.
        /// </summary>
        internal static DataTable ResultsByScoreModel(int yearId, int doreId, int gradeId, int courseCode, ScoreModels scoreModel)
        {
            // The enum becomes an int so the query can compare it with Majors.ScoreModel.
            return GetScoreTable(yearId, doreId, gradeId, courseCode, (int)scoreModel,
                new[] { "Numeh", "FName", "Family", "Codegk1", "ND", "Codegk2", "ND2", "Codegk3", "ND3" });
        }

        /// <summary>
        /// columns needs at least three names and an odd count, because the loop reads columns[i +
        /// 1]. Each row holds 3 + 2 × 3 values from the ScoreModels loop, so the table needs
        /// exactly nine columns; both callers pass nine.
        /// </summary>
        private static DataTable GetScoreTable(int yearId, int doreId, int gradeId, int courseCode, int? scoreModel, string[] columns)
        {
            var myDbDana = Generals.DbGeneral.dbPDana;
            // The period must match on both the score and the class. The query is materialized at
            // once so the grouping and averaging below run in memory.
            var scores = (from ts in myDbDana.TopicScores
                          join h in myDbDana.Histories on new { ts.StudentCode, ts.TimeYear } equals new { h.StudentCode, h.TimeYear }
                          join cg in myDbDana.ClassGroups on new { h.TimeYear, h.ClassCode } equals new { cg.TimeYear, cg.ClassCode }
                          join m in myDbDana.Majors on cg.MajorCode equals m.MajorCode
                          where ts.TimeYear == yearId && ts.TimeDore == doreId && ts.CourseCode == courseCode
                                && cg.TimeDore == doreId && (gradeId == 0 || h.Grade == gradeId)
                                && (scoreModel == null || m.ScoreModel == scoreModel)
                          select new { ts.StudentCode, h.Student.NationalCode, h.Student.LastName, h.Student.FatherName, ts.ExamModel, ts.Val }).ToList();

            DataTable table = new DataTable();
            // The first column is typed long for the national code; later cells are added in
            // column order, so the order of the row list must match.
            table.Columns.Add(columns[0], typeof(long));
            table.Columns.Add(columns[1], typeof(string));
            table.Columns.Add(columns[2], typeof(string));
            for (int i = 3; i < columns.Length; i += 2)
            {
                table.Columns.Add(columns[i], typeof(int));
                table.Columns.Add(columns[i + 1], typeof(double));
            }
            // StudentCode is in the key, so two students with the same names still get separate
            // rows. Rows are ordered by raw last name.
            foreach (var student in scores.GroupBy(s => new { s.StudentCode, s.NationalCode, s.LastName, s.FatherName }).OrderBy(s => s.Key.LastName))
            {
                // A missing national code is stored as DBNull.Value. Father's name goes into the
                // second column and last name into the third.
                List<object> row = new List<object> { (object)student.Key.NationalCode ?? DBNull.Value, student.Key.FatherName.GetStandardFarsiCharcaters(), student.Key.LastName.GetStandardFarsiCharcaters() };
                foreach (int model in Enum.GetValues(typeof(ScoreModels)))
                {
                    // Null values are left out of the average. Example: Val 15, 17 and null for
                    // model 1 give (15 + 17) / 2 = 16. A model with no values gets 0.
                    List<double> values = student.Where(s => s.ExamModel == model && s.Val.HasValue).Select(s => s.Val.Value).ToList();
                    // The model number itself fills the code column of each pair, so a row reads
                    // national code, father's name, last name, 1, avg, 2, avg, 3, avg.
                    row.Add(model);
                    row.Add(values.Count == 0 ? 0 : values.Average());
                }
                table.Rows.Add(row.ToArray());
            }
            return table;
        }
    }
}
