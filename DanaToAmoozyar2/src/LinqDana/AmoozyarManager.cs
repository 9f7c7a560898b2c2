/*
 * Reads lookup lists from the Amoozyar database through the shared data context in
 * Generals.DbGeneral.dbAmoozyar: years, grades, levels, course types, courses, classes, staff,
 * students, exam groups and exam results. Most list methods filter on a parent key chosen in an
 * earlier list (year, then grade or level registration, then class, course type or exam group), so
 * callers chain them as cascading selections. Text columns pass through Deserialize, and names
 * often also through GetStandardFarsiCharcaters, before they are returned. With isAll set, a
 * placeholder row titled همه with key 0 is put first, and several filters treat 0 as no filter.
 * The result methods at the end build one student table per level registration and attach a grade
 * or descriptive text to each row.
 */
using System.Data;
using System.Collections.Generic;

using Behsaman;
using DanaToAmoozyar2.Dal;
using System.Linq;
using System.ComponentModel.Design;
using System;

namespace LinqDana
{
    /// <summary>
    /// Holds no state of its own; every method reads the shared context again, so results reflect
    /// whatever that context currently tracks.
    /// </summary>
    public class AmoozyarManager
    {
        
        internal static DataTable GetTblYears(bool isAll)
        {
            // Years are sorted by UpperDate in the database and deserialized in memory, so the
            // list ends with the year that ends latest.
            AmoozyarDbDataContext mylinq = Generals.DbGeneral.dbAmoozyar; var query = mylinq.tblYears.OrderBy(p => p.UpperDate).ToList().Deserialize().ToList();

            // The placeholder year has Serial 0, which GetCurrentYearIndex skips when it picks the
            // current year.
            if (isAll)
            {
                var t = new tblYear();
                t.Serial = 0;
            t.Title = "همه";
            t.tblPeriodsRef = 0;


                query.Insert(0, t);
            }

            // The placeholder is inserted before the list is turned into a DataTable, so it
            // becomes the table's first row.
            return query.ToDataTable();
        }

        internal static Object GetTblGrades(bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            List<tblGrade> query =
                                   myLinq.tblGrades.OrderBy(p => p.DisplayOrder).ToList().Deserialize()
                                      .ToList();
            if (isAll)
            {
                tblGrade tmpgrade = new tblGrade { Serial = 0, Title = "همه" };
                query.Insert(0, tmpgrade);
            }
            return query;
        }

        internal static Object GetTblGradesReg(long yearID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // GradeRegId is the registration key, while Serial is the key of the grade itself;
            // callers must pick whichever key the next filter expects.
            var query = myLinq.tblGradesRegs.Where(gr => gr.tblYearsRef == yearID).OrderBy(gr => gr.tblGrade.DisplayOrder)
                                                                          .Select(gr => new { Title = gr.tblGrade.Title.Deserialize(), gr.tblGrade.Serial, GradeRegId = gr.Serial }).ToList();

            if (!isAll) return query;
            // The literal has to match the projection's property names, types and order exactly
            // (Serial and GradeRegId as 0L), otherwise it would be a different anonymous type and
            // could not be inserted into the list.
            query.Insert(0, new { Title = "همه", Serial = 0L, GradeRegId = 0L });

            return query;
        }

        internal static Object GetTblPersonal(int yearId, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;

            // Only staff with a registration in the given year are returned; a person registered
            // twice in that year appears twice.
            var query = myLinq.tblPersonals.Join(
                    myLinq.tblPersonalsRegs.Where(pr => (pr.tblYearsRef.Value == yearId)),
                     t => t.Serial, tt => tt.tblPersonalsRef, (t, tt) => new { Fname = t.FName.Deserialize(), Lname = t.LName.Deserialize() }).ToList();


            // Sorting happens on the deserialized names, before character standardization, so by
            // last name and then first name.
            var tmpQuery = (from x in query orderby x.Lname, x.Fname select x).ToList();

            // The new projection has the same property names and types as the old one, which is
            // why it can be assigned back to tmpQuery.
            tmpQuery = tmpQuery.Select(p => new { Fname = p.Fname.GetStandardFarsiCharcaters(), Lname = p.Lname.GetStandardFarsiCharcaters() }).ToList();
            if (isAll)
            {
                // Both name fields of the placeholder are set so that it shows up in whichever
                // column the list binds.
                tmpQuery.Insert(0, new { Fname = "همه", Lname = "همه" });
            }

            return tmpQuery.ToSortableList();
        }
        internal static Object GetTblLevels(long gradeID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // The filter is on the grade key, so gradeID must be a grade Serial and not a grade
            // registration key.
            List<tblLevel> query = myLinq.tblLevels.Where(lv => lv.tblGradesRef == gradeID).OrderBy(lv => lv.DisplayOrder).ToList()
                .Deserialize().ToList();

            if (!isAll) return query;
            tblLevel tmpLevel = new tblLevel();
            tmpLevel.Serial = 0;
            tmpLevel.Title = "همه";
            query.Insert(0, tmpLevel);
            return query;
        }

        internal static Object GetTblLevelsReg(long yearID, long gradeID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;

            var query = myLinq.tblLevelsRegs.Where(lvr => lvr.tblYearsRef == yearID && lvr.tblLevel.tblGradesRef == gradeID)
                                             .OrderBy(lvr => lvr.tblLevel.DisplayOrder)
                                             .Select(lvr => new { Title = lvr.tblLevel.Title.Deserialize(),
                                                                  lvr.Serial }).ToList();

            if (isAll)
            {
                // Convert.ToInt64(0) gives Serial the long type of lvr.Serial, so this literal
                // matches the list's anonymous type.
                query.Insert(0, new { Title = "همه", Serial = Convert.ToInt64(0) });
            }

            return query;
        }

        internal static Object GetTblCoursesType(long gradeId, long levelRegID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            List<tblCoursesType> query;
            // The level registration is resolved to its level first; Single throws when no
            // registration, or more than one, has this key.
            long levelId = myLinq.tblLevelsRegs.Single(lv => lv.Serial == levelRegID).tblLevelsRef;
            // Course types of the grade match when they have no level or when their level equals
            // the one resolved above, so types shared across the grade are included.
            query = myLinq.tblCoursesTypes
                          .Where(ct => (ct.tblGradesRef == gradeId) &&
                                       (!ct.tblLevelsRef.HasValue || ct.tblLevelsRef.Value == levelId)).ToList().Deserialize().ToList();

            if (!isAll) return query;
            tblCoursesType tmpType = new tblCoursesType() { Serial = 0, Title = "همه" };
            query.Insert(0, tmpType);
            return query;
        }

        internal static Object GetTblCoursesReg(long levelRegId, long courseTypeID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Course registrations are joined to their courses so that the filter can test the
            // course's type; a courseTypeID of 0 leaves out the type condition.
            var query = myLinq.tblCoursesRegs.Join(
                     myLinq.tblCourses, cr => cr.tblCoursesRef, c => c.Serial,
                     (cr, c) => new { courseReg = cr, course = c })

                     .Where(p => ((p.courseReg.tblLevelsRegRef == levelRegId)
                            && ((courseTypeID == 0) || (p.course.tblCoursesTypeRef == (long?)courseTypeID))))
                     .Select(p => new { p.course.Code, Title = p.course.Title.Deserialize(), p.course.Units }).OrderBy(x => x.Code)
                     .ToList();

            if (isAll)
            {
                // Units = 0d keeps the literal's type equal to the projection's, which has Units
                // as a double.
                query.Insert(0, new { Code = "همه", Title = "همه", Units = 0d });
            }

            return query.ToSortableList();
        }

        internal static Object GetTblCourses(long levelId, long courseTypeId, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Filters on the course's own level key, not a level registration; as above, a
            // courseTypeId of 0 means every type.
            var query = myLinq.tblCourses.Where(c => (c.tblLevelsRef == levelId)
                                                 &&
                                                 ((courseTypeId == 0) || (c.tblCoursesTypeRef == (long?)courseTypeId)))
                                      .ToList().Deserialize()
                         .OrderBy(c => c.Code)
                         .Select(c => new { c.Code, Title = c.Title.Deserialize(), c.Units }).ToList();

            if (isAll)
            {
                query.Insert(0, new { Code = "همه", Title = "همه", Units = 0d });
            }

            return query.ToSortableList();
        }


        internal static Object GetTblClasses(long levelID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;

            // The database returns only Serial, Title and DisplayOrder; decoding and standardizing
            // the title happen in memory after the first ToList.
            var query = myLinq.tblClasses.Where(cls => cls.tblLevelsRegRef == levelID)
                                                            .Select(cls => new { cls.Serial, cls.Title, cls.DisplayOrder }).ToList()
                .Select(cls => new { cls.Serial, cls.DisplayOrder, Title = cls.Title.Deserialize().GetStandardFarsiCharcaters() }).ToList();

            var query2 = query.OrderBy(cls => cls.DisplayOrder).ToList();

            if (isAll)
            {
                // The placeholder goes in after sorting, so it stays first whatever its
                // DisplayOrder.
                query2.Insert(0, new { Serial = 0L, DisplayOrder = 0L, Title = "همه" });
            }

            return query2.ToList();
        }

        internal static object GetTblStudentsRegInfo(long levelID, long classID)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // NationalNo is converted to a long inside the query, so the column is numeric in the
            // result.
            var query = myLinq.tblStudentsRegInfos.Where(sri => sri.tblLevelsRegRef == levelID && sri.tblClassesRef == classID)
                                                .Select(sri => new { sri.tblStudentsInfo.FName, sri.tblStudentsInfo.LName, NationalNo = Convert.ToInt64(sri.tblStudentsInfo.NationalNo) }).ToList();

            // Ordering uses the name values as read from the database; decoding and
            // standardization are applied afterwards and do not change that order.
            var tmpQuery = query.OrderBy(tmp => tmp.LName).ThenBy(tmp => tmp.FName).Select(tmp => new { FName = tmp.FName.Deserialize().GetStandardFarsiCharcaters(), LName = tmp.LName.Deserialize().GetStandardFarsiCharcaters(), tmp.NationalNo });

            return tmpQuery.ToSortableList();
        }

        internal static object GetTblStudentsRegInfoSequence(long levelID, long classID)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Matches GetTblStudentsRegInfo except that it returns the student number StdNo in
            // place of NationalNo.
            var query = myLinq.tblStudentsRegInfos.Where(sri => sri.tblLevelsRegRef == levelID && sri.tblClassesRef == classID)
                                                .Select(sri => new { sri.tblStudentsInfo.FName, sri.tblStudentsInfo.LName, sri.tblStudentsInfo.StdNo }).ToList();

            var tmpQuery = query.OrderBy(tmp => tmp.LName).ThenBy(tmp => tmp.FName).Select(tmp => new { FName = tmp.FName.Deserialize().GetStandardFarsiCharcaters(), LName = tmp.LName.Deserialize().GetStandardFarsiCharcaters(), tmp.StdNo });

            return tmpQuery.ToSortableList();
        }

        internal static List<tblExamsGroup> GetTblExamsGroup(long levelID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Exam groups are filtered by level registration key and keep the order in which the
            // database returns them.
            List<tblExamsGroup> query = myLinq.tblExamsGroups.Where(eg => eg.tblLevelsRegRef == levelID).ToList().Deserialize().ToList();
            if (!isAll) return query;
            tblExamsGroup tmpEgroup = new tblExamsGroup();
            tmpEgroup.Serial = 0;
            tmpEgroup.Title = "همه";
            query.Insert(0, tmpEgroup);
            return query;
        }

        internal static long GetTblExam(long examGroupId, long courseCode)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // The course code is compared as text, so courseCode is turned into its decimal
            // string; for example 1203 matches a Code of "1203" only.
            var query = myLinq.tblExams.Where(ex => (ex.tblCoursesReg.tblCourse.Code == courseCode.ToString()) &&
                                                    (ex.tblExamsGroupsRef == examGroupId))
                .Select(ex => ex.Serial);
            // FirstOrDefault yields 0 when no exam of that course exists in the group.
            return query.FirstOrDefault();
        }

        internal static DataTable GetTblCourse(long levelId, string courseCode)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;

            // Both the course code and the level registration must match; the first column holds
            // the course registration key, not the course key.
            var query = myLinq.tblCoursesRegs.Where(c => (c.tblCourse.Code == courseCode) &&
                                                 (c.tblLevelsRegRef == levelId))
                                              .OrderBy(c => c.tblCourse.Title)
                                              .Select(c => new Tuple<long, string>(c.Serial, c.tblCourse.Title.Deserialize().GetStandardFarsiCharcaters()));
            DataTable query2 = query.ToList().ToDataTable();
            // The first two columns of the table built from the tuples are renamed so they carry
            // the names that consumers of this table look up.
            query2.Columns[0].ColumnName = "Serial";
            query2.Columns[1].ColumnName = "عنوان درس";
            return query2;

        }


        internal static Object GetTblDecriptiveTeachers(long levelID)
        {
            AmoozyarDbDataContext mylinq = Generals.DbGeneral.dbAmoozyar;
            // The whole teacher-to-class table is loaded with ToList, and the level registration
            // filter runs in memory on each row's class.
            var query2 = (mylinq.tblDescriptiveTeacherToClasses.ToList()).Where(cls => cls.tblClass.tblLevelsRegRef == levelID);
            // Each tuple holds personnel code, first name, last name and class title, so a teacher
            // with several classes in the level gives several rows.
            var query = query2.Select(c => new Tuple<string, string, string, string>(c.tblPersonalsReg.tblPersonal.PersonalCode,
                c.tblPersonalsReg.tblPersonal.FName.Deserialize().GetStandardFarsiCharcaters(),
                c.tblPersonalsReg.tblPersonal.LName.Deserialize().GetStandardFarsiCharcaters(),
                c.tblClass.Title.Deserialize()));
            return query.ToSortableList();

        }

        internal static List<tblDescriptiveExamGroup> GetTblDescriptiveExamsGroup(long levelID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Works like GetTblExamsGroup but reads the descriptive exam groups of the level
            // registration.
            List<tblDescriptiveExamGroup> query = myLinq.tblDescriptiveExamGroups.Where(eg => eg.tblLevelsRegRef == levelID).ToList().Deserialize().ToList();
            if (!isAll) return query;
            tblDescriptiveExamGroup tmpEgroup = new tblDescriptiveExamGroup();
            tmpEgroup.Serial = 0;
            tmpEgroup.Title = "همه";
            query.Insert(0, tmpEgroup);
            return query;
        }

        internal static List<tblExamsGroup> GetTblExamsAndDescriptiveExamsGroup(long levelID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Reads the same tblExamsGroups rows as GetTblExamsGroup and returns the same list.
            List<tblExamsGroup> query = myLinq.tblExamsGroups.Where(eg => eg.tblLevelsRegRef == levelID).ToList().Deserialize().ToList();
            if (!isAll) return query;
            tblExamsGroup tmpEgroup = new tblExamsGroup();
            tmpEgroup.Serial = 0;
            tmpEgroup.Title = "همه";
            query.Insert(0, tmpEgroup);
            return query;
        }

        internal static Object GetTblCoursesReg2(long levelRegID, int courseTypeID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;

            // Same filter as GetTblCoursesReg but reached through the course navigation property
            // and without sorting, so rows come in database order.
            var query = myLinq.tblCoursesRegs
                .Where(p => ((p.tblLevelsRegRef == levelRegID) && ((courseTypeID == 0) || (p.tblCourse.tblCoursesTypeRef == (long?)courseTypeID))))
                .Select(p => new { p.tblCourse.Code, Title = p.tblCourse.Title.Deserialize(), p.tblCourse.Units }).ToList();

            if (isAll)
            {
                query.Insert(0, new { Code = "همه", Title = "همه", Units = 0d });
            }

            return query.ToSortableList();
        }

        internal static int GetCurrentYearIndex(List<tblYear> years)
        {
            // Returns the index of the first real year whose date range strictly contains the
            // current time; Serial 0 skips the placeholder. With none found it returns 0, which is
            // the placeholder when the list starts with it.
            for (int i = 0; i < years.Count; i++)
            {
                if (years[i].Serial != 0 && years[i].LowerDate < DateTime.Now && years[i].UpperDate > DateTime.Now)
                {
                    return i;
                }
            }
            return 0;
        }

        internal static int GetCurrentYearIndex(DataTable years)
        {
            for (int i = 0; i < years.Rows.Count; i++)
            {
                // Expects the Serial column to hold long values and the date columns to hold
                // DateTime values, because the casts unbox them directly; the table from
                // GetTblYears has these columns.
                if ((long)years.Rows[i]["Serial"] != 0
                    && (DateTime)years.Rows[i]["LowerDate"] < DateTime.Now
                    && (DateTime)years.Rows[i]["UpperDate"] > DateTime.Now)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// The students of a level registration with their grade in the exam of a course
        /// registration in an exam group: _StdNo, Name, FName, LName, NationalNo, ClassTitle,
        /// StdRegSerial and Grade (null when there is none), in the same order on every call.
        /// </summary>
        internal static DataTable ResultsInAmooz2(long levelId, long courseRegId, long examGroupId)
        {
            // The exam grades are read once into a dictionary, and each student row then looks up
            // its own registration key.
            Dictionary<long, double> grades = GetExamGrades(courseRegId, examGroupId);
            // Students without a result in this exam get a null Grade, so the column can tell a
            // missing grade from a zero.
            return GetStudentsWithResults(levelId, reg => grades.ContainsKey(reg) ? grades[reg] : (double?)null);
        }

        /// <summary>
        /// The same table with each result as text: the grade for the numeric model, and the
        /// student's descriptive grades of the course's topics for the descriptive models.
        /// </summary>
        internal static DataTable ScoreResultsInAmooz2(long levelId, long courseRegId, long examGroupId, DanaPManager.ScoreModels scoreModel)
        {
            // For Scor3 the same numeric grades are used, written as text, with an empty string
            // for students who have none.
            if (scoreModel == DanaPManager.ScoreModels.Scor3)
            {
                Dictionary<long, double> grades = GetExamGrades(courseRegId, examGroupId);
                return GetStudentsWithResults(levelId, reg => grades.ContainsKey(reg) ? grades[reg].ToString() : string.Empty);
            }

            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Descriptive results are joined to their topics so that each student's grades can be
            // ordered by topic DisplayOrder.
            var results = (from r in myLinq.tblDescriptiveCoursesResults
                           join t in myLinq.tblDescriptiveCoursesTopics on r.tblDescriptiveCoursesTopicsRef equals (long?)t.Serial
                           where r.tblDescriptiveExamGroupsRef == examGroupId && r.tblCoursesRegRef == courseRegId
                           orderby t.DisplayOrder
                           select new { r.tblStudentsRegInfoRef, r.Grade }).ToList();
            // Each student's grades are joined with spaces in topic order; for example grades A, B
            // and C over three topics give "A B C", and a student with no results gets an empty
            // string. The result list is scanned once for each student.
            return GetStudentsWithResults(levelId, reg => string.Join(" ", results.Where(r => r.tblStudentsRegInfoRef == reg).Select(r => r.Grade)));
        }

        private static Dictionary<long, double> GetExamGrades(long courseRegId, long examGroupId)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Results are keyed by student registration; when a student has several results for
            // the exam, the first one the query returns is kept and the rest are dropped.
            return (from r in myLinq.tblExamsResults
                    where r.tblExam.tblCoursesRegRef == courseRegId && r.tblExam.tblExamsGroupsRef == examGroupId
                    select new { r.tblStudentsRegInfoRef, r.Grade }).ToList()
                .GroupBy(r => r.tblStudentsRegInfoRef).ToDictionary(g => g.Key, g => g.First().Grade);
        }

        /// <summary>
        /// The type of the Grade column follows the result delegate, a nullable double in
        /// ResultsInAmooz2 and a string in ScoreResultsInAmooz2.
        /// </summary>
        private static DataTable GetStudentsWithResults<T>(long levelId, Func<long, T> result)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // The inner join with classes leaves out registrations whose class key matches no
            // class. Sorting by last name, first name and then registration Serial gives students
            // with the same name a fixed order.
            var students = (from sr in myLinq.tblStudentsRegInfos
                            join c in myLinq.tblClasses on sr.tblClassesRef equals c.Serial
                            where sr.tblLevelsRegRef == levelId
                            orderby sr.tblStudentsInfo.LName, sr.tblStudentsInfo.FName, sr.Serial
                            select new { sr.tblStudentsInfo.StdNo, sr.tblStudentsInfo.FName, sr.tblStudentsInfo.LName, sr.tblStudentsInfo.NationalNo, ClassTitle = c.Title, sr.Serial }).ToList();
            // Name joins the stored last and first names with a space before Deserialize runs,
            // while FName and LName are decoded separately.
            return students.Select(s => new
            {
                _StdNo = s.StdNo,
                Name = (s.LName + " " + s.FName).Deserialize(),
                FName = s.FName.Deserialize(),
                LName = s.LName.Deserialize(),
                s.NationalNo,
                ClassTitle = s.ClassTitle.Deserialize(),
                StdRegSerial = s.Serial,
                Grade = result(s.Serial)
            }).ToDataTable();
        }

        /// <summary>The exam groups of every level registration of a year (0 for every year).</summary>
        internal static List<tblExamsGroup> ExamGroupsYear(long yearID, bool isAll)
        {
            AmoozyarDbDataContext myLinq = Generals.DbGeneral.dbAmoozyar;
            // Exam groups are joined to their level registrations so they can be filtered by year,
            // and a yearID of 0 leaves out that condition.
            List<tblExamsGroup> query = (from eg in myLinq.tblExamsGroups
                                         join lr in myLinq.tblLevelsRegs on eg.tblLevelsRegRef equals lr.Serial
                                         where yearID == 0 || lr.tblYearsRef == yearID
                                         select eg).ToList().Deserialize().ToList();
            if (isAll)
                query.Insert(0, new tblExamsGroup { Serial = 0, Title = "همه" });
            return query;
        }
    }
}
