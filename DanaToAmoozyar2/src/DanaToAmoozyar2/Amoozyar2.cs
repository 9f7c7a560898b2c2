/*
 * Wraps Amoozyar2DB and LinqDana.AmoozyarManager queries for pickers and grids in Amoozyar 2. Most
 * lookup methods (years, grades, levels, classes, course types, exam groups) take the query's
 * DataTable and insert a placeholder row with Serial 0 at index 0, so a bound picker shows a
 * "none" entry first. The two CourseResultsInAmooz2 overloads build a wide table with one result
 * column per selected exam group, use 1002 for a missing result, and then drop students with no
 * result in any group. Global.WhichGrade decides whether course and result data come from
 * LinqDana.AmoozyarManager (Preview, ItemResults and Counselor modes) or from Amoozyar2DB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Behsaman;
using DanaToAmoozyar2.Dal;
using DanaToAmoozyar2DAL;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    public static class Amoozyar2
    {
        /// <summary>
        /// Returns the registered years with a placeholder first row whose Code is "----", Serial
        /// is 0, and both date columns are DateTime.MinValue; other columns of that row stay
        /// DBNull.
        /// </summary>
        public static DataTable YearsInAmooz2()
        {
            DataTable res = Amoozyar2DB.YearsInAmooz2();

            DataRow r = res.NewRow();
            r["Code"] = "----";
            r["Serial"] = 0;
            // The chained assignment gives RegDate and Registerdate the same value, so the
            // placeholder row has a date in both columns.
            r["RegDate"] = r["Registerdate"] = DateTime.MinValue;
            res.Rows.InsertAt(r, 0);
            return res;
        }

        internal static DataTable GradesRegInAmooz2(long carRefNo)
        {
            DataTable res = Amoozyar2DB.GradesRegInAmooz2(carRefNo);
            DataRow row = res.NewRow();
            row["Title"] = "---------";
            row["Serial"] = 0;
            res.Rows.InsertAt(row, 0);

            return res;
        }

        internal static object LevelsRegInAmooz2(long carRefNo, long gradeRegNo)
        {
            DataTable levelsRegInAmooz = Amoozyar2DB.LevelsRegInAmooz2(carRefNo, gradeRegNo);

            DataRow row = levelsRegInAmooz.NewRow();
            row["Title"] = "-------";
            row["Serial"] = 0;
            levelsRegInAmooz.Rows.InsertAt(row, 0);

            return levelsRegInAmooz;
        }

        /// <summary>
        /// Unlike the other lookups, this one adds no placeholder row, so every row is a real
        /// student.
        /// </summary>
        internal static object RegStudentsInAmooz2(long carRefNo, long gradeRegNo)
        {
            DataTable students = Amoozyar2DB.RegStudentsInAmooz2(carRefNo, gradeRegNo);

            return students;
        }

        /// <summary>
        /// این متد کلاسها را برای آموزیار 2 برمی گرداند
        /// </summary>
        internal static DataTable ClassesInAmooz2(long levelRegID)
        {
            DataTable res = Amoozyar2DB.ClassesInAmooz2(levelRegID);

            DataRow row = res.NewRow();
            row["Title"] = "------";
            row["Serial"] = 0;
            res.Rows.InsertAt(row, 0);

            return res;
        }
        /// <summary>
        /// این متد پایه های تحصیلی را برای آموزیار 2 تعبیه می کند
        /// </summary>
        internal static DataTable GradesInAmooz2()
        {
            DataTable res = Amoozyar2DB.GradesInAmooz2();
            DataRow row = res.NewRow();
            row["Title"] = "------";
            row["Serial"] = 0;
            res.Rows.InsertAt(row, 0);

            return res;
        }

        /// <summary>
        /// this function return levels in amooz2
        /// </summary>
        internal static object LevelsInAmooz2(long carRefNo)
        {
            DataTable res = Amoozyar2DB.LevelsInAmooz2(carRefNo);

            DataRow row = res.NewRow();
            row["Title"] = "-------";
            row["Serial"] = 0;
            res.Rows.InsertAt(row, 0);

            return res;
        }

        /// <summary>
        /// Course types are looked up by the level definition, not by the registration, so
        /// levelRegID is first resolved to its tblLevelsRef.
        /// </summary>
        internal static object CoursesTypesInAmooz2(long carRefNo, long levelRegID)
        {
            AmoozyarDbDataContext objAmoozyarDbDataContext = Generals.DbGeneral.dbAmoozyar;
            // Single throws if no tblLevelsRegs row or more than one has this Serial, so passing
            // the placeholder's 0 fails unless a row with Serial 0 exists.
            var levelRef = objAmoozyarDbDataContext.tblLevelsRegs.Single(l => l.Serial == levelRegID).tblLevelsRef;

            DataTable res = Amoozyar2DB.CoursesTypesInAmooz2(carRefNo, levelRef);

            DataRow row = res.NewRow();
            row["Title"] = "---------";
            row["Serial"] = 0;
            res.Rows.InsertAt(row, 0);

            return res;
        }

        /// <summary>
        /// Joins the courses registered in the level with their definitions. A courseTypeID of 0,
        /// which is the Serial of the placeholder row from CoursesTypesInAmooz2, keeps courses of
        /// every type.
        /// </summary>
        internal static object CourseInLevelInAmooz2(long levelRegID, long courseTypeID, bool withHash)
        {
            AmoozyarDbDataContext objAmoozyarDbDataContext = Generals.DbGeneral.dbAmoozyar;
            var result = (from cr in objAmoozyarDbDataContext.tblCoursesRegs
                          join c in objAmoozyarDbDataContext.tblCourses on cr.tblCoursesRef equals c.Serial
                          where cr.tblLevelsRegRef == levelRegID && (courseTypeID == 0 || c.tblCoursesTypeRef == courseTypeID)
                          select new { Code = c.Code, Title = c.Title.Deserialize(), Units = c.Units }).ToList();

            // The "#" row is written with Units as 0d so its anonymous type is the same as the
            // query's, which lets List.Insert accept it.
            if (withHash)
                result.Insert(0, new { Code = "#", Title = "انتخاب کنید", Units = 0d });
            return result.ToSortableList();
        }

        /// <summary>
        /// این متد دروس را برای آموزیار 2 تعبیه می کند
        /// </summary>
        internal static object CoursesInAmooz2(long carRefNo,long levelRegID)
        {
            return Amoozyar2DB.CoursesInAmooz2(carRefNo, levelRegID);
        }

        /// <summary>
        /// این متد اسامی پرسنل را تعبیه می کند
        /// </summary>
        internal static object PersonalsInAmooz2()
        {
            return Amoozyar2DB.PersonalsInAmooz2();
        }

        /// <summary>
        /// این متد گروههای مورد ارزیابی را از اموزیار 2 بر می گرداند
        /// </summary>
        internal static DataTable ExamGroupsInAmooz2(long levelRegID)
        {
            DataTable res = Amoozyar2DB.ExamGroupsInAmooz2(levelRegID);
            DataRow row = res.NewRow();
            row["Title"] = "----";
            row["Serial"] = 0;
            res.Rows.InsertAt(row, 0);

            return res;
        }

        /// <summary>
        /// این متد نتایج درس را برای گروههای موردنظر بر می گرداند
        /// </summary>
        internal static DataTable CourseResultsInAmooz2(long carRefNo, int courseRefNo, List<long> lisExamGroup, ref string strMessage)
        {
            // Merges per-group result tables into one table. The first group's table becomes the
            // base, and each later group adds a column. Columns are named by the group's index p
            // in lisExamGroup, so for the list {0, 12, 15} the columns are "1" and "2".
            DataTable tblLastResult = new DataTable();
            DataTable tblCourses = new DataTable();

            // In Preview, ItemResults and Counselor modes the course and every group's results
            // come from LinqDana.
            if (Global.WhichGrade == Global.DanaAppGrades.DanaPreview || Global.WhichGrade == Global.DanaAppGrades.ItemResults || Global.WhichGrade == Global.DanaAppGrades.DanaCounselor)
                tblCourses = LinqDana.AmoozyarManager.GetTblCourse(carRefNo, courseRefNo.ToString());
            else
                tblCourses = Amoozyar2DB.CoursesInAmooz2(carRefNo, courseRefNo.ToString());

            // An unknown course returns an empty table, and strMessage is left unchanged.
            if (tblCourses.Rows.Count == 0)
                return tblLastResult;

            // Column 0 of the course row is the course reference used for every results query, and
            // column 1 is its serialized title, returned through strMessage.
            long lngCourseRef = Convert.ToInt64(tblCourses.Rows[0][0]);
            strMessage = tblCourses.Rows[0][1].ToString().Deserialize();
            bool isFirst = true;

            for (int p = 0; p < lisExamGroup.Count; p++)
            {
                // Entries of 0 or -1 select no group and are skipped, but they still use up an
                // index, which is why column names can have gaps.
                if (lisExamGroup[p] == 0 || lisExamGroup[p] == -1) continue;
                if (isFirst)
                {
                    if (Global.WhichGrade == Global.DanaAppGrades.DanaPreview || Global.WhichGrade == Global.DanaAppGrades.ItemResults || Global.WhichGrade == Global.DanaAppGrades.DanaCounselor)
                        tblLastResult = LinqDana.AmoozyarManager.ResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p]);
                    else
                        tblLastResult = Amoozyar2DB.ResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p]);
                    // If the first real group has no rows, the method returns at once and later
                    // groups are not queried.
                    if (tblLastResult.Rows.Count == 0)
                        return tblLastResult;
                    // Index 7 is the first result column. The seven columns before it stay as the
                    // shared student columns.
                    tblLastResult.Columns[7].ColumnName = p.ToString();
                    // 1002 marks "no result", and the removal loop below tests for it.
                    foreach (DataRow r in tblLastResult.Rows) if (Convert.IsDBNull(r[p.ToString()])) r[p.ToString()] = 1002;
                    isFirst = false;
                }
                else
                {
                    DataTable groupResult;
                    if (Global.WhichGrade == Global.DanaAppGrades.DanaPreview || Global.WhichGrade == Global.DanaAppGrades.ItemResults || Global.WhichGrade == Global.DanaAppGrades.DanaCounselor)
                        groupResult = LinqDana.AmoozyarManager.ResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p]);
                    else
                        groupResult = Amoozyar2DB.ResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p]);
                    // The new column is text in ItemResults mode and a double otherwise.
                    tblLastResult.Columns.Add(new DataColumn(p.ToString(), Global.WhichGrade == Global.DanaAppGrades.ItemResults ? typeof(string) : typeof(double)));
                    // Rows are paired by position, not by key, so every later group's table must
                    // list at least as many rows, with the same students in the same order as the
                    // first group's table.
                    for (int i = 0; i < tblLastResult.Rows.Count; i++)
                        if (Convert.IsDBNull(groupResult.Rows[i][7])) tblLastResult.Rows[i][p.ToString()] = 1002;
                        else tblLastResult.Rows[i][p.ToString()] = groupResult.Rows[i][7];
                }
            }

            // If every entry in lisExamGroup is 0 or -1, no group was queried and the empty table
            // made at the start is returned here.
            if (tblLastResult.Rows.Count == 0)
                return tblLastResult;

            // Drop students who have no result in any group. Checking starts at column 7 because
            // the first seven columns are not results. When a row is removed, i steps back so the
            // row that moved up is checked too.
            for (int i = 0; i < tblLastResult.Rows.Count; i++)
            {
                bool isRemove = true;
                for (int j = 7; j < tblLastResult.Columns.Count; j++)
                {
                    if (Global.WhichGrade == Global.DanaAppGrades.ItemResults)
                    {
                        // In ItemResults mode result columns are read as text, and an empty cell
                        // or DBNull counts as no result.
                        if (string.IsNullOrEmpty(tblLastResult.Rows[i][j].ToString())) continue;
                        isRemove = false;
                        break;
                    }
                    // Outside ItemResults mode, any value other than 1002 counts as a result, so a
                    // row survives as soon as one group has a real score.
                    if (Convert.ToDouble(tblLastResult.Rows[i][j]) != 1002)
                    {
                        isRemove = false;
                        break;
                    }
                }
                if (isRemove)
                {
                    tblLastResult.Rows.RemoveAt(i);
                    i--;
                }
            }
            return tblLastResult;
        }

        /// <summary>
        /// این متد نتایج درس را با مدل نمره برای گروههای موردنظر بر می گرداند
        /// </summary>
        internal static DataTable CourseResultsInAmooz2(long carRefNo, int courseRefNo, List<long> lisExamGroup, LinqDana.DanaPManager.ScoreModels scoreModel, ref string strMessage)
        {
            // Same merge as the overload above, except that in ItemResults mode the results come
            // from ScoreResultsInAmooz2 and are shaped by scoreModel. Each group's table is
            // fetched once, before the first-or-later branch.
            DataTable tblLastResult = new DataTable();
            DataTable tblCourses = new DataTable();
            // fromDana picks LinqDana.AmoozyarManager over Amoozyar2DB, and isItemResults also
            // decides the column type and the empty-cell test in the removal loop.
            bool fromDana = Global.WhichGrade == Global.DanaAppGrades.DanaPreview || Global.WhichGrade == Global.DanaAppGrades.ItemResults || Global.WhichGrade == Global.DanaAppGrades.DanaCounselor;
            bool isItemResults = Global.WhichGrade == Global.DanaAppGrades.ItemResults;

            if (fromDana)
                tblCourses = LinqDana.AmoozyarManager.GetTblCourse(carRefNo, courseRefNo.ToString());
            else
                tblCourses = Amoozyar2DB.CoursesInAmooz2(carRefNo, courseRefNo.ToString());

            if (tblCourses.Rows.Count == 0)
                return tblLastResult;

            long lngCourseRef = Convert.ToInt64(tblCourses.Rows[0][0]);
            strMessage = tblCourses.Rows[0][1].ToString().Deserialize();
            bool isFirst = true;

            for (int p = 0; p < lisExamGroup.Count; p++)
            {
                if (lisExamGroup[p] == 0 || lisExamGroup[p] == -1) continue;

                DataTable groupResult;
                // Amoozyar2DB when not fromDana; ScoreResultsInAmooz2 with scoreModel in
                // ItemResults mode; plain ResultsInAmooz2 for Preview and Counselor.
                if (!fromDana)
                    groupResult = Amoozyar2DB.ResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p]);
                else if (isItemResults)
                    groupResult = LinqDana.AmoozyarManager.ScoreResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p], scoreModel);
                else
                    groupResult = LinqDana.AmoozyarManager.ResultsInAmooz2(carRefNo, lngCourseRef, lisExamGroup[p]);

                if (isFirst)
                {
                    // The first group's table is used as the result itself, not copied, so its
                    // first seven columns are the student columns that later groups line up with
                    // by row index.
                    tblLastResult = groupResult;
                    if (tblLastResult.Rows.Count == 0)
                        return tblLastResult;
                    tblLastResult.Columns[7].ColumnName = p.ToString();
                    foreach (DataRow r in tblLastResult.Rows) if (Convert.IsDBNull(r[p.ToString()])) r[p.ToString()] = 1002;
                    isFirst = false;
                }
                else
                {
                    tblLastResult.Columns.Add(new DataColumn(p.ToString(), isItemResults ? typeof(string) : typeof(double)));
                    // As in the other overload, row i of groupResult is copied into row i of the
                    // result, and DBNull becomes 1002.
                    for (int i = 0; i < tblLastResult.Rows.Count; i++)
                        if (Convert.IsDBNull(groupResult.Rows[i][7])) tblLastResult.Rows[i][p.ToString()] = 1002;
                        else tblLastResult.Rows[i][p.ToString()] = groupResult.Rows[i][7];
                }
            }

            if (tblLastResult.Rows.Count == 0)
                return tblLastResult;

            // Drop students who have no result in any group. Columns from index 7 on are checked,
            // and i steps back after each removal so the next row is not skipped.
            for (int i = 0; i < tblLastResult.Rows.Count; i++)
            {
                bool isRemove = true;
                for (int j = 7; j < tblLastResult.Columns.Count; j++)
                {
                    if (isItemResults)
                    {
                        if (string.IsNullOrEmpty(tblLastResult.Rows[i][j].ToString())) continue;
                        isRemove = false;
                        break;
                    }
                    if (Convert.ToDouble(tblLastResult.Rows[i][j]) != 1002)
                    {
                        isRemove = false;
                        break;
                    }
                }
                if (isRemove)
                {
                    tblLastResult.Rows.RemoveAt(i);
                    i--;
                }
            }
            return tblLastResult;
        }

        /// <summary>The exam groups of every year, for the grid of exam groups beside the courses.</summary>
        internal static object ReadExamGroupsDabestanByCourse()
        {
            return LinqDana.AmoozyarManager.ExamGroupsYear(0, false);
        }

        /// <summary>
        /// The exam groups of a level registration for the exam-group picker: DanaGroupId and
        /// GroupTitle, and "شماره گروه امتحانی", which the picker looks its picks up by.
        /// </summary>
        internal static DataTable GetExamGroups(long levelRegID)
        {
            // Reads the same exam groups as ExamGroupsInAmooz2 but without its placeholder row,
            // because this table is built straight from the database rows.
            DataTable groups = Amoozyar2DB.ExamGroupsInAmooz2(levelRegID);
            DataTable res = new DataTable();
            res.Columns.Add("DanaGroupId", typeof(long));
            res.Columns.Add("GroupTitle", typeof(string));
            // An expression column that only mirrors DanaGroupId. It is computed by the DataTable
            // and read-only, so rows are added with just the first two values.
            res.Columns.Add("شماره گروه امتحانی", typeof(long), "DanaGroupId");
            foreach (DataRow row in groups.Rows)
                res.Rows.Add(Convert.ToInt64(row["Serial"]), row["Title"].ToString().Deserialize());
            return res;
        }
    }
}
