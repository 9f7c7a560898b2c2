/*
 * Builds the lookup tables and result tables that feed the conversion screens. Two shared static
 * tables, for grades and course types, are filled by MakeGrades and MakeCoursesType, and the grade
 * list changes with Global.WhichGrade. The other methods wrap DanaDB or LinqDana queries. Many of
 * them put a row with ID 0 at the top, and some add a DisplayName column copied from Name. The
 * Results and Scores methods reshape the returned score tables: they add decimal "_N" twin columns
 * holding converted values, then swap those twins in under the raw column names or under new fixed
 * names, and the Dana variants first drop the columns of exam groups marked -1.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    public static class Dana
    {
        
        #region توابع مربوط به دانا پایه

        /// <summary>
        /// Has no rows or columns until MakeGrades runs. MakeGrades adds its columns without
        /// checking for them, so a second call throws DuplicateNameException from
        /// DataColumnCollection.Add.
        /// </summary>
        public static DataTable dtGrades = new DataTable();
        /// <summary>
        /// Filled by MakeCoursesType, which has the same one-call rule as dtGrades.
        /// </summary>
        public static DataTable dtCoursesType = new DataTable();
        
        /// <summary>
        /// Adds three base rows (IDs 0, 1, 2), then the rows for the build chosen by
        /// Global.WhichGrade. For example, App5 ends with IDs 0, 1, 2, 4, 8, 16, 32, while any
        /// value not named in the switch keeps only the base three.
        /// </summary>
        public static void MakeGrades()
        {
            dtGrades.Columns.Add("ID", Type.GetType("System.Int32"));
            dtGrades.Columns.Add("Caption", Type.GetType("System.String"));

            DataRow dr = dtGrades.NewRow();
            dr["ID"] = 0;
            dr["Caption"] = "همه";
            DataRow dr1 = dtGrades.NewRow();
            dr1["ID"] = 1;
            dr1["Caption"] = "اول دبستان";
            DataRow dr2 = dtGrades.NewRow();
            dr2["ID"] = 2;
            dr2["Caption"] = "دوم دبستان";

            dtGrades.Rows.Add(dr);
            dtGrades.Rows.Add(dr1);
            dtGrades.Rows.Add(dr2);

            switch (Global.WhichGrade)
            {
                default:
                    break;
                case Global.DanaAppGrades.App1:
                    DataRow dr3 = dtGrades.NewRow();
                    dr3["ID"] = 4;
                    dr3["Caption"] = "پنجم دبستان";
                    dtGrades.Rows.Add(dr3);
                    DataRow dr31 = dtGrades.NewRow();
                    dr31["ID"] = 32;
                    dr31["Caption"] = "دوره اول دوره اول دبيرستان";
                    dtGrades.Rows.Add(dr31);
                    break;
                case Global.DanaAppGrades.App4:
                    DataRow drApp4_31 = dtGrades.NewRow();
                    drApp4_31["ID"] = 3;
                    drApp4_31["Caption"] = "چهارم دبستان";
                    dtGrades.Rows.Add(drApp4_31);
                    DataRow drApp4_32 = dtGrades.NewRow();
                    drApp4_32["ID"] = 32;
                    drApp4_32["Caption"] = "دوره اول دوره اول دبيرستان";
                    dtGrades.Rows.Add(drApp4_32);
                    break;
                case Global.DanaAppGrades.App5:
                    DataRow dr4 = dtGrades.NewRow();
                    dr4["ID"] = 4;
                    dr4["Caption"] = "پنجم دبستان";
                    dtGrades.Rows.Add(dr4);
                    dr4 = dtGrades.NewRow();
                    dr4["ID"] = 8;
                    dr4["Caption"] = "دوم راهنمايي";
                    dtGrades.Rows.Add(dr4);
                    dr4 = dtGrades.NewRow();
                    dr4["ID"] = 16;
                    dr4["Caption"] = "سوم راهنمايي";
                    dtGrades.Rows.Add(dr4);
                    dr4 = dtGrades.NewRow();
                    dr4["ID"] = 32;
                    dr4["Caption"] = "دوره اول دوره اول دبيرستان";
                    dtGrades.Rows.Add(dr4);
                    break;
                case Global.DanaAppGrades.A3_5:
                    DataRow dr5 = dtGrades.NewRow();
                    dr5["ID"] = 4;
                    dr5["Caption"] = "پنجم ابتدایي";
                    dtGrades.Rows.Add(dr5);
                    DataRow dr6 = dtGrades.NewRow();
                    dr6["ID"] = 5;
                    dr6["Caption"] = "ششم ابتدایی";
                    dtGrades.Rows.Add(dr6);
                    break;
                // App2 and App7 share this case, and both add only ID 3.
                case Global.DanaAppGrades.App2:
                case Global.DanaAppGrades.App7:
                    DataRow dr7 = dtGrades.NewRow();
                    dr7["ID"] = 3;
                    dr7["Caption"] = "چهارم دبستان";
                    dtGrades.Rows.Add(dr7);
                    break;
            }
        }

        /// <summary>
        /// Adds four fixed course types with IDs 1 to 4; unlike dtGrades, it has no ID 0 row.
        /// </summary>
        public static void MakeCoursesType()
        {
            dtCoursesType.Columns.Add("ID", Type.GetType("System.Int32"));
            dtCoursesType.Columns.Add("Caption", Type.GetType("System.String"));

            DataRow dr = dtCoursesType.NewRow();
            dr["ID"] = 1;
            dr["Caption"] = "عمومي";
            DataRow dr1 = dtCoursesType.NewRow();
            dr1["ID"] = 2;
            dr1["Caption"] = "اصلي";
            DataRow dr2 = dtCoursesType.NewRow();
            dr2["ID"] = 3;
            dr2["Caption"] = "فرعي";
            DataRow dr3 = dtCoursesType.NewRow();
            dr3["ID"] = 4;
            dr3["Caption"] = "تخصصي";  
    
            dtCoursesType.Rows.Add(dr);
            dtCoursesType.Rows.Add(dr1);
            dtCoursesType.Rows.Add(dr2);
            dtCoursesType.Rows.Add(dr3);
        }


        /// <summary>
        /// Adds DisplayName and inserts an ID 0 placeholder at the top. It then copies Name into
        /// DisplayName from row 1 on, so the placeholder has a Name but its DisplayName stays
        /// DBNull.
        /// </summary>
        public static DataTable YearsInDana()
        {
            DataTable Dt = DanaToAmoozyar2DAL.DanaDB.YearsInDana();
            Dt.Columns.Add(new DataColumn("DisplayName", Type.GetType("System.String")));
            DataRow dr = Dt.NewRow();
            dr["Name"] = "همه";
            dr["ID"] = 0;
            Dt.Rows.InsertAt(dr, 0);
            for (int i = 1; i < Dt.Rows.Count; i++)
                Dt.Rows[i]["DisplayName"] = Dt.Rows[i]["Name"];
            return Dt;
        }

        /// <summary>
        /// Scans rows in order and returns the index of the first row whose ID matches the current
        /// year. The (int) unboxing assumes the ID column holds Int32 values and throws
        /// InvalidCastException otherwise.
        /// </summary>
        internal static int CurrentYearIndex(DataTable Dt)
        {
            for (int i = 0; i < Dt.Rows.Count; i++)
            {  
                // From month 7 of the Persian calendar the current year is matched on ID against
                // year minus 1300, otherwise against year minus 1301; e.g. month 8 of 1402
                // matches ID 102.
                if (ExtensionMethods.ToPersianDate(DateTime.Now).Month > 6 ?
                    (int)Dt.Rows[i]["ID"] == ExtensionMethods.ToPersianDate(DateTime.Now).Year - 1300 :
                    (int)Dt.Rows[i]["ID"] == ExtensionMethods.ToPersianDate(DateTime.Now).Year - 1301)
                    return i;
            }
            // When no row matches, index 0 is returned; for a table built by YearsInDana, that is
            // the inserted placeholder row.
            return 0;
        }
        
        /// <summary>
        /// Uses the same placeholder pattern as YearsInDana but sets Caption, and adds no
        /// DisplayName column.
        /// </summary>
        public static DataTable DoreInDana(int yearId)
        {
            DataTable Dt = DanaToAmoozyar2DAL.DanaDB.DoreInDana(yearId);
            DataRow dr = Dt.NewRow();
            dr["Caption"] = "همه";
            dr["ID"] = 0;
            Dt.Rows.InsertAt(dr, 0);
            return Dt;
        }

        internal static DataTable RegistrationsMajorsInDana(int YearId, int doreId, int magtaeId)
        {
            DataTable Dt = DanaToAmoozyar2DAL.DanaDB.RegistratonsMajorsInDana(YearId, doreId, magtaeId);
            DataRow dr = Dt.NewRow();
            dr["Caption"] = "همه";
            dr["ID"] = 0;
            Dt.Rows.InsertAt(dr, 0);
            return Dt;
        }

        /// <summary>
        /// Returned exactly as queried, with no placeholder row.
        /// </summary>
        internal static DataTable RegistrationStudentsInDana(int YearId, int doreId, int magtaeId, int MajId)
        {
            return DanaToAmoozyar2DAL.DanaDB.RegitrationStudentsInDana(YearId, doreId, magtaeId, MajId);
        }

        internal static DataTable GradesMajorsInDana(int YearId, int doreId, int magtaeId)
        {
            DataTable Dt = DanaToAmoozyar2DAL.DanaDB.GradesMajorsInDana(YearId, doreId, magtaeId);
            DataRow dr = Dt.NewRow();
            dr["Caption"] = "همه";
            dr["ID"] = 0;
            Dt.Rows.InsertAt(dr, 0);
            return Dt;
        }


        /// <summary>
        /// The ID 0 placeholder is inserted only when First is true; otherwise the table is
        /// returned as queried.
        /// </summary>
        internal static DataTable CoursesInDana(int YearId, int doreId, int magtaeId, int majId, bool First)
        {
            DataTable Dt = DanaToAmoozyar2DAL.DanaDB.CoursesInDana(YearId, doreId, magtaeId, majId);
            if (First)
            {
                DataRow dr = Dt.NewRow();
                dr["Caption"] = "همه";
                dr["ID"] = 0;
                Dt.Rows.InsertAt(dr, 0);
            }
            return Dt;
        }

        /// <summary>
        /// A placeholder with ID 0 is always inserted; First only decides whether its Name or its
        /// Caption field is set. DisplayName is copied from Name starting at row 1, so the
        /// placeholder's DisplayName stays DBNull.
        /// </summary>
        internal static DataTable GroupsInDana(int YearId, int doreId, int magtaeId, int majId, int courseId, bool First)
        {
            DataTable Dt = DanaToAmoozyar2DAL.DanaDB.GroupsInDana(YearId, doreId, magtaeId, majId, courseId);
            Dt.Columns.Add(new DataColumn("DisplayName", Type.GetType("System.String")));
            DataRow dr = Dt.NewRow();
            if (First)
                dr["Name"] = "همه";
            else
                dr["Caption"] = "هیچکدام";
            dr["ID"] = 0;
            Dt.Rows.InsertAt(dr, 0);
            for (int i = 1; i < Dt.Rows.Count; i++)
                Dt.Rows[i]["DisplayName"] = Dt.Rows[i]["Name"];
            return Dt;
        }

        internal static DataTable StudentsInDana(int YearId, int doreId, int magtaeId, int MajId, int CourseId, int GroupId)
        {
            return DanaToAmoozyar2DAL.DanaDB.StudentsInDana(YearId, doreId, magtaeId, MajId, CourseId, GroupId);
        }

        /// <summary>
        /// Calls the three-argument overload of DanaDB.CoursesInDana, without a major id, and adds
        /// no placeholder.
        /// </summary>
        internal static DataTable AllCoursesInDana(int YearId, int doreId, int magtaeId)
        {
            return DanaToAmoozyar2DAL.DanaDB.CoursesInDana(YearId, doreId, magtaeId);
        }

        internal static DataTable TeachersInDana()
        {
            return DanaToAmoozyar2DAL.DanaDB.TeachersInDana();
        }

        /// <summary>
        /// For the App4 build, rows come from LinqDana.DanaHManager with Global.SchoolCodes; other
        /// builds use DanaDB with a last argument of 0.
        /// </summary>
        internal static DataTable ResultsInDana(int YearId, int doreId, int magtaeId, int MajId, int CourseId, List<long> lisExamGroup)
        {
            DataTable Dt = Global.WhichGrade == Global.DanaAppGrades.App4 ?
                LinqDana.DanaHManager.ResultsInDana(YearId, doreId, magtaeId, MajId, CourseId, Global.SchoolCodes) :
                DanaToAmoozyar2DAL.DanaDB.ResultsInDana(YearId, doreId, magtaeId, MajId, CourseId, 0);
            // ShomehParidan starts at the index of the first score column and drops by one per
            // removed column, so i + ShomehParidan keeps pointing at exam group i. For example,
            // with groups {5, -1, 7}: i=0 adds a twin for column 3; i=1 removes column 4 and
            // lowers the offset to 2; i=2 then reads column 4, which was column 5.
            int ShomehParidan = 3;
            for (int i = 0; i < lisExamGroup.Count; i++)
                if (lisExamGroup[i] == -1)
                {
                    Dt.Columns.RemoveAt(i + ShomehParidan);
                    ShomehParidan = ShomehParidan - 1;
                }
                else
                    Dt.Columns.Add(Dt.Columns[i + ShomehParidan].ColumnName + "_N", Type.GetType("System.Decimal"));
            // Fills each twin from its raw column. App4 values are copied unchanged, and other
            // builds divide by 100, so a stored 1750 becomes 17.5.
            foreach (DataRow dr in Dt.Rows)
                for (int i = 3; i < Dt.Columns.Count - ShomehParidan - 2; i++)
                    if (Global.WhichGrade == Global.DanaAppGrades.App4)
                        dr[Dt.Columns[i].ColumnName + "_N"] = Convert.ToDouble(dr[i]);
                    else
                        dr[Dt.Columns[i].ColumnName + "_N"] = Convert.ToDouble(dr[i]) / 100;
            // Drops each raw column and renames its "_N" twin to the raw name; removedShift offsets for
            // the column removed on the previous pass.
            for (int i = 3, removedShift = 0; i < ShomehParidan + 5; i++)
            {
                // Because i rises by one each pass while removedShift falls by one, i +
                // removedShift stays at 3. Each pass therefore takes whatever column has moved
                // into position 3, and the loop runs ShomehParidan + 2 times.
                string colName = Dt.Columns[i + removedShift].ColumnName;
                Dt.Columns.RemoveAt(i + removedShift);
                removedShift = removedShift - 1;
                // The twin is renamed only after the raw column is removed, because setting
                // ColumnName to a name already in the table throws DuplicateNameException.
                Dt.Columns[colName + "_N"].ColumnName = colName;
            }
            return Dt;
        }

        internal static DataTable ClassInAmooz(int YearId, int MagtaeId, bool Two_Columns)
        {  // Two Columns is true for having two columns Title(ID) and Caption(DisplayName) of Class
            DataTable Dt;
            int shomehParidan = 0;
            DataRow dr;
            // The A3_5 build reads classes through ClassInAmoozDabestan; every other build uses
            // ClassInAmooz.
            Dt = Global.WhichGrade == Global.DanaAppGrades.A3_5 ?
                DanaToAmoozyar2DAL.DanaDB.ClassInAmoozDabestan(YearId, MagtaeId) : DanaToAmoozyar2DAL.DanaDB.ClassInAmooz(YearId, MagtaeId);
            Dt.Columns.Add(new DataColumn("DisplayName", Type.GetType("System.String")));
            shomehParidan = 0;
            dr = Dt.NewRow();
            // With Two_Columns the placeholder gets its Caption set; otherwise its Name is set
            // instead. In both cases the placeholder's ID is 0.
            if (Two_Columns)
            {
                dr["Caption"] = "همه";
                dr["ID"] = 0;
            }
            else
            {
                dr["Name"] = "";
                dr["ID"] = 0;
            }
            Dt.Rows.InsertAt(dr, 0);
            // shomehParidan is always 1 at this point, so DisplayName is copied from Name for
            // every row except the placeholder.
            shomehParidan = shomehParidan + 1;
            for (int i = shomehParidan; i < Dt.Rows.Count; i++)
                Dt.Rows[i]["DisplayName"] = Dt.Rows[i]["Name"];
            return Dt;
        }

        /// <summary>
        /// Uses the Dabestan query for A3_5, like the other school-side lookups, and adds no
        /// placeholder row.
        /// </summary>
        internal static DataTable StudentsInAmooz(int YearId, int MagtaeId, int classId)
        {
            return Global.WhichGrade == Global.DanaAppGrades.A3_5 ?
                DanaToAmoozyar2DAL.DanaDB.StudentsInAmoozDabestan(YearId, MagtaeId, classId) : DanaToAmoozyar2DAL.DanaDB.StudentsInAmooz(YearId, MagtaeId, classId);
        }

        /// <summary>
        /// MagtaeId is a string here, unlike the int in the other methods, and is passed to the
        /// query unchanged. The placeholder is added only when First is true.
        /// </summary>
        internal static DataTable CoursesInAmoz(int YearId, string MagtaeId, bool First)
        {
            DataTable Dt = Global.WhichGrade == Global.DanaAppGrades.A3_5 ?
                DanaToAmoozyar2DAL.DanaDB.CoursesInAmozDabestan(YearId, MagtaeId) : DanaToAmoozyar2DAL.DanaDB.CoursesInAmoz(YearId, MagtaeId);
            if (First)
            {
                DataRow dr = Dt.NewRow();
                dr["Caption"] = "همه";
                dr["ID"] = 0;
                Dt.Rows.InsertAt(dr, 0);
            }
            return Dt;
        }

        internal static DataTable ResultsInAmoz(int YearId, int MagtaeId, int classId, int LessonId, List<long> lisExamGroup)
        {
            DataTable Dt;
            int LessonColIndexStart;
            // Each lesson owns a block of columns starting at index 13. For A3_5 the blocks are 3
            // wide and start from lesson 101, so LessonId 103 starts at 19. Otherwise they are 5
            // wide and start from lesson 201, so LessonId 202 starts at 18.
            if (Global.WhichGrade == Global.DanaAppGrades.A3_5)
            {
                Dt = DanaToAmoozyar2DAL.DanaDB.ResultsInAmozDabestan(YearId, MagtaeId, classId);
                LessonColIndexStart = (LessonId - 101) * 3 + 13;
            }
            else
            {
                Dt = DanaToAmoozyar2DAL.DanaDB.ResultsInAmoz(YearId, MagtaeId, classId);
                LessonColIndexStart = (LessonId - 201) * 5 + 13;
            }
            // Adds one decimal twin per exam group for the consecutive columns from
            // LessonColIndexStart. Only the count of lisExamGroup is used, not its values, and
            // unlike the Dana methods the raw columns are kept.
            for (int i = 0; i < lisExamGroup.Count; i++)
                Dt.Columns.Add(Dt.Columns[i + LessonColIndexStart].ColumnName + "_N", Type.GetType("System.Decimal"));
            // Each twin holds its raw value divided by 100.
            foreach (DataRow dr in Dt.Rows)
                for (int i = 0; i < lisExamGroup.Count; i++)
                    dr[Dt.Columns[i + LessonColIndexStart].ColumnName + "_N"] = Convert.ToDouble(dr[i + LessonColIndexStart]) / 100;
            // Each twin is found by its raw column's name plus "_N" and renamed by position to
            // _Nomre1 through _Nomre5. A sixth or later group keeps its "_N" name.
            for (int i = 0; i < lisExamGroup.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        Dt.Columns[Dt.Columns[i + LessonColIndexStart].ColumnName + "_N"].ColumnName = "_Nomre1";
                        break;
                    case 1:
                        Dt.Columns[Dt.Columns[i + LessonColIndexStart].ColumnName + "_N"].ColumnName = "_Nomre2";
                        break;
                    case 2:
                        Dt.Columns[Dt.Columns[i + LessonColIndexStart].ColumnName + "_N"].ColumnName = "_Nomre3";
                        break;
                    case 3:
                        Dt.Columns[Dt.Columns[i + LessonColIndexStart].ColumnName + "_N"].ColumnName = "_Nomre4";
                        break;
                    case 4:
                        Dt.Columns[Dt.Columns[i + LessonColIndexStart].ColumnName + "_N"].ColumnName = "_Nomre5";
                        break;
                    default:
                        break;
                }
            }
            return Dt;
        }

        /// <summary>
        /// Scor3 uses the ResultsByScoreModel query, and every other model uses ResultsInDana. In
        /// both, each exam group occupies a pair of adjacent columns, with the first pair at index
        /// 3.
        /// </summary>
        internal static DataTable ScoresInDana(int YearId, int doreId, int MagtaeId, int MajorId, List<long> lisExamGroup, LinqDana.DanaPManager.ScoreModels scoreModel)
        {
            DataTable Dt = scoreModel == LinqDana.DanaPManager.ScoreModels.Scor3 ? LinqDana.DanaPManager.ResultsByScoreModel(YearId, doreId, MagtaeId, MajorId, scoreModel) :
                LinqDana.DanaPManager.ResultsInDana(YearId, doreId, MagtaeId, MajorId);
            // colAdded is the index of the first pair, lowered by 2 per dropped pair so that 2 * i
            // + colAdded stays on group i. For example, with groups {a, -1, b}: i=0 adds twins for
            // columns 3 and 4; i=1 removes columns 5 and 6 (removing at 5 twice, since the second
            // column shifts down) and sets colAdded to 1; i=2 adds twins for columns 5 and 6,
            // formerly 7 and 8. ShomehParidan drops by one per removed pair.
            int ShomehParidan = 3, colAdded = 3;
            for (int i = 0; i < lisExamGroup.Count; i++)
                if (lisExamGroup[i] == -1)
                {
                    Dt.Columns.RemoveAt(2 * i + colAdded);
                    Dt.Columns.RemoveAt(2 * i + colAdded);
                    ShomehParidan = ShomehParidan - 1;
                    colAdded = colAdded - 2;
                }
                else
                {
                    Dt.Columns.Add(Dt.Columns[2 * i + colAdded].ColumnName + "_N", Type.GetType("System.Decimal"));
                    Dt.Columns.Add(Dt.Columns[2 * i + 1 + colAdded].ColumnName + "_N", Type.GetType("System.Decimal"));
                }
            // The first column of each pair is copied unchanged and the second is converted to
            // double, with no division by 100. i starts at 3, so 2 * i - 3 begins at column 3, the
            // first pair.
            foreach (DataRow dr in Dt.Rows)
                for (int i = 3; i < Math.Round((Dt.Columns.Count - colAdded) / 2.0, MidpointRounding.AwayFromZero); i++)
                {
                    dr[Dt.Columns[2 * i - 3].ColumnName + "_N"] = dr[2 * i - 3];
                    dr[Dt.Columns[2 * i - 2].ColumnName + "_N"] = Convert.ToDouble(dr[2 * i - 2]);
                }
            // Replaces each pair with its twins under the original names; removedShift moves back 2
            // because two columns are removed per pass.
            for (int i = 3, removedShift = 0; i < ShomehParidan + 3; i++)
            {
                // 2 * i - 3 + removedShift stays at 3 on every pass, so each pass takes the pair
                // now at columns 3 and 4. The loop runs ShomehParidan times, once per kept pair.
                string colName = Dt.Columns[2 * i - 3 + removedShift].ColumnName;
                string colName_Prc = Dt.Columns[2 * i - 2 + removedShift].ColumnName;
                Dt.Columns.RemoveAt(2 * i - 3 + removedShift);
                Dt.Columns.RemoveAt(2 * i - 3 + removedShift);
                removedShift = removedShift - 2;
                Dt.Columns[colName + "_N"].ColumnName = colName;
                Dt.Columns[colName_Prc + "_N"].ColumnName = colName_Prc;
            }
            return Dt;
        }

        #endregion توابع مربوط به دانا پایه
    }
}
