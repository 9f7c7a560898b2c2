/*
 * Reads the lists and scores that a transfer starts from: years, periods, majors, courses, groups,
 * students and teachers from the Dana tables, and classes, students, courses and results from the
 * work database's stored procedures. Each method builds a SqlCommand with no connection, binds its
 * filters as parameters and returns the DataTable that GeneralDAL.ExecuteCommand gives back. The
 * Dana-table look-ups narrow in steps (year, then period, grade, major, course, group), and each
 * step takes the IDs returned by the one before. The Amoozyar-side methods come in pairs that take
 * the same parameters and differ only in the procedure they call. No state is kept between calls.
 */
using System.Data;
using System.Data.SqlClient;

namespace DanaToAmoozyar2DAL
{
    /// <summary>
    /// Look-ups in the work database Dana_&lt;school code&gt;: its Dana tables (Time, History,
    /// Student, Major, Course, MajorCourse, CourseGroup, ClassRoom, CourseScore, Teacher), and
    /// its per-grade stored procedures for the Amoozyar-side lists.
    /// </summary>
    public static class DanaDB
    {
        #region Dana tables

        /// <summary>
        /// Years that appear in dbo.Time.
        /// </summary>
        public static DataTable YearsInDana()
        {
            // Time holds one row per year and period, so DISTINCT leaves one row per year. Name is
            // the same year converted to text.
            var cmd = new SqlCommand("SELECT DISTINCT TimeYear AS ID, CONVERT(nvarchar(10), TimeYear) AS Name FROM dbo.Time ORDER BY ID")
            {
                CommandType = CommandType.Text
            };
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Periods of a year, with TimeDore as ID and the Discription column as Caption.
        /// </summary>
        public static DataTable DoreInDana(int yearId)
        {
            var cmd = new SqlCommand("SELECT TimeDore AS ID, Discription AS Caption FROM dbo.Time WHERE TimeYear = @TimeYear ORDER BY TimeDore")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Majors that have students registered (History) in the year, period and grade.</summary>
        public static DataTable RegistratonsMajorsInDana(int yearId, int doreId, int gradeId)
        {
            // History holds one row per registered student, so DISTINCT leaves each major once
            // however many students it has.
            var cmd = new SqlCommand(
                "SELECT DISTINCT m.MajorCode AS ID, m.Name AS Caption FROM dbo.History h " +
                "JOIN dbo.Major m ON m.MajorCode = h.MajorCode " +
                "WHERE h.Timeyear = @TimeYear AND h.TimeDore = @TimeDore AND h.Grade = @Grade ORDER BY ID")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// With no DISTINCT, each matching History row gives one row, ordered by last then first
        /// name.
        /// </summary>
        public static DataTable RegitrationStudentsInDana(int yearId, int doreId, int gradeId, int majorId)
        {
            // StudentID is the History row's StudentCode. Students without a dbo.Student row are
            // dropped by the inner join.
            var cmd = new SqlCommand(
                "SELECT h.StudentCode AS StudentID, s.FirstName, s.LastName FROM dbo.History h " +
                "JOIN dbo.Student s ON s.StudentCode = h.StudentCode " +
                "WHERE h.Timeyear = @TimeYear AND h.TimeDore = @TimeDore AND h.Grade = @Grade AND h.MajorCode = @MajorCode " +
                "ORDER BY s.LastName, s.FirstName")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@MajorCode", SqlDbType.Int).Value = majorId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Majors that have classes (ClassRoom) in the year, period and grade.</summary>
        public static DataTable GradesMajorsInDana(int yearId, int doreId, int gradeId)
        {
            // This reads ClassRoom rather than History, so a major with classes but no registered
            // students appears here and not in RegistratonsMajorsInDana.
            var cmd = new SqlCommand(
                "SELECT DISTINCT m.MajorCode AS ID, m.Name AS Caption FROM dbo.ClassRoom cr " +
                "JOIN dbo.Major m ON m.MajorCode = cr.MajorCode " +
                "WHERE cr.TimeYear = @TimeYear AND cr.TimeDore = @TimeDore AND cr.Grade = @Grade ORDER BY ID")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Courses of the grade and major (MajorCourse) that have a group in the year and period.</summary>
        public static DataTable CoursesInDana(int yearId, int doreId, int gradeId, int majorId)
        {
            // Names are trimmed on both sides. The EXISTS test needs a CourseGroup for the course
            // in the year and period but does not check its major. DISTINCT removes the repeats
            // that several MajorCourse rows would give.
            var cmd = new SqlCommand(
                "SELECT DISTINCT c.CourseCode AS ID, LTRIM(RTRIM(c.Name)) AS Caption FROM dbo.Course c " +
                "JOIN dbo.MajorCourse mc ON mc.CourseCode = c.CourseCode " +
                "WHERE mc.Grade = @Grade AND mc.MajorCode = @MajorCode AND EXISTS (SELECT 1 FROM dbo.CourseGroup cg " +
                "WHERE cg.CourseCode = c.CourseCode AND cg.TimeYear = @TimeYear AND cg.TimeDore = @TimeDore) ORDER BY ID")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@MajorCode", SqlDbType.Int).Value = majorId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>The same for every major of the grade.</summary>
        public static DataTable CoursesInDana(int yearId, int doreId, int gradeId)
        {
            // Without the major filter, a course shared by several majors of the grade is
            // collapsed into one row by DISTINCT.
            var cmd = new SqlCommand(
                "SELECT DISTINCT c.CourseCode AS ID, LTRIM(RTRIM(c.Name)) AS Caption FROM dbo.Course c " +
                "JOIN dbo.MajorCourse mc ON mc.CourseCode = c.CourseCode " +
                "WHERE mc.Grade = @Grade AND EXISTS (SELECT 1 FROM dbo.CourseGroup cg " +
                "WHERE cg.CourseCode = c.CourseCode AND cg.TimeYear = @TimeYear AND cg.TimeDore = @TimeDore) ORDER BY ID")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Groups (CourseScore.GroupCode) of the course among the grade and major's students.</summary>
        public static DataTable GroupsInDana(int yearId, int doreId, int gradeId, int majorId, int courseId)
        {
            // ID, Name and Caption all carry the group code, the last two as text. History is
            // joined on the same year and period as the score row, so the grade and major filters
            // apply to the student's registration in that term. Rows with a NULL GroupCode are
            // skipped.
            var cmd = new SqlCommand(
                "SELECT DISTINCT cs.GroupCode AS ID, CONVERT(nvarchar(20), cs.GroupCode) AS Name, CONVERT(nvarchar(20), cs.GroupCode) AS Caption " +
                "FROM dbo.CourseScore cs JOIN dbo.History h ON h.StudentCode = cs.StudentCode AND h.Timeyear = cs.TimeYear AND h.TimeDore = cs.TimeDore " +
                "WHERE cs.TimeYear = @TimeYear AND cs.TimeDore = @TimeDore AND cs.CourseCode = @CourseCode AND cs.GroupCode IS NOT NULL " +
                "AND h.Grade = @Grade AND h.MajorCode = @MajorCode ORDER BY ID")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@MajorCode", SqlDbType.Int).Value = majorId;
            cmd.Parameters.Add("@CourseCode", SqlDbType.Int).Value = courseId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Students of one group of a course, narrowed by the same grade and major join as
        /// GroupsInDana.
        /// </summary>
        public static DataTable StudentsInDana(int yearId, int doreId, int gradeId, int majorId, int courseId, int groupId)
        {
            // DISTINCT leaves each student once even when the joins match more than one row.
            var cmd = new SqlCommand(
                "SELECT DISTINCT h.StudentCode AS StudentID, s.FirstName, s.LastName FROM dbo.CourseScore cs " +
                "JOIN dbo.History h ON h.StudentCode = cs.StudentCode AND h.Timeyear = cs.TimeYear AND h.TimeDore = cs.TimeDore " +
                "JOIN dbo.Student s ON s.StudentCode = h.StudentCode " +
                "WHERE cs.TimeYear = @TimeYear AND cs.TimeDore = @TimeDore AND cs.CourseCode = @CourseCode AND cs.GroupCode = @GroupCode " +
                "AND h.Grade = @Grade AND h.MajorCode = @MajorCode ORDER BY LastName, FirstName")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@MajorCode", SqlDbType.Int).Value = majorId;
            cmd.Parameters.Add("@CourseCode", SqlDbType.Int).Value = courseId;
            cmd.Parameters.Add("@GroupCode", SqlDbType.Int).Value = groupId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Every teacher, unfiltered, ordered by last then first name.
        /// </summary>
        public static DataTable TeachersInDana()
        {
            var cmd = new SqlCommand("SELECT TeacherCode, FirstName, LastName FROM dbo.Teacher ORDER BY LastName, FirstName")
            {
                CommandType = CommandType.Text
            };
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// One row per student of the year, period, grade and major with a score row for the course:
        /// cnkoto (student code), Name, std_TvTag (national code), then Score1..Score5 (×100, 0 when
        /// missing). A school code of 0 means every school.
        /// </summary>
        public static DataTable ResultsInDana(int yearId, int doreId, int gradeId, int majorId, int courseId, int schoolCode)
        {
            // Name is built as in the Amoozyar results: last name, a space, first name, with a
            // NULL part read as empty. The inner join with CourseScore drops students who have no
            // score row for the course. Each matching score row gives one row, so a student with
            // two score rows for the course appears twice. Scores are read with ISNULL(…, 0),
            // which makes a missing score and a real 0 look the same. h.StudentCode breaks ties
            // between equal names.
            var cmd = new SqlCommand(
                "SELECT h.StudentCode AS cnkoto, ISNULL(s.LastName, N'') + N' ' + ISNULL(s.FirstName, N'') AS Name, s.NationalCode AS std_TvTag, " +
                "ISNULL(cs.Score1, 0) AS Score1, ISNULL(cs.Score2, 0) AS Score2, ISNULL(cs.Score3, 0) AS Score3, " +
                "ISNULL(cs.Score4, 0) AS Score4, ISNULL(cs.Score5, 0) AS Score5 FROM dbo.History h " +
                "JOIN dbo.Student s ON s.StudentCode = h.StudentCode " +
                "JOIN dbo.CourseScore cs ON cs.StudentCode = h.StudentCode AND cs.TimeYear = h.Timeyear AND cs.TimeDore = h.TimeDore " +
                "WHERE h.Timeyear = @TimeYear AND h.TimeDore = @TimeDore AND h.Grade = @Grade AND h.MajorCode = @MajorCode " +
                "AND cs.CourseCode = @CourseCode AND (@SchoolCode = 0 OR h.SchoolCode = @SchoolCode) " +
                "ORDER BY s.LastName, s.FirstName, h.StudentCode")
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@TimeYear", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@TimeDore", SqlDbType.Int).Value = doreId;
            cmd.Parameters.Add("@Grade", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@MajorCode", SqlDbType.Int).Value = majorId;
            cmd.Parameters.Add("@CourseCode", SqlDbType.Int).Value = courseId;
            // With 0 the "@SchoolCode = 0" test passes for every row. With 15, only History rows
            // whose SchoolCode is 15 are kept.
            cmd.Parameters.Add("@SchoolCode", SqlDbType.Int).Value = schoolCode;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        #endregion

        #region Amoozyar-side lists (stored procedures of the work database)

        /// <summary>Columns ID, Name, Caption.</summary>
        public static DataTable ClassInAmooz(int yearId, int gradeId)
        {
            // Classes of a year and grade, from spBClassInAmooz.
            var cmd = new SqlCommand("spBClassInAmooz") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.Int).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Takes the same parameters as ClassInAmooz and calls spBClassInAmoozDabestan.
        /// </summary>
        public static DataTable ClassInAmoozDabestan(int yearId, int gradeId)
        {
            var cmd = new SqlCommand("spBClassInAmoozDabestan") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.Int).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Students of one class, from spBStudentsInAmooz.
        /// </summary>
        public static DataTable StudentsInAmooz(int yearId, int gradeId, int classId)
        {
            var cmd = new SqlCommand("spBStudentsInAmooz") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@ClassID", SqlDbType.Int).Value = classId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Takes the same parameters as StudentsInAmooz and calls spBStudentsInAmoozDabestan.
        /// </summary>
        public static DataTable StudentsInAmoozDabestan(int yearId, int gradeId, int classId)
        {
            var cmd = new SqlCommand("spBStudentsInAmoozDabestan") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@ClassID", SqlDbType.Int).Value = classId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Columns ID, Caption.</summary>
        public static DataTable CoursesInAmoz(int yearId, string gradeId)
        {
            var cmd = new SqlCommand("spBCoursesInAmoz") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            // Here the grade is passed as text (NVarChar 50), unlike the Int grade of the other
            // procedures. A null grade is sent as an empty string.
            cmd.Parameters.Add("@GradeID", SqlDbType.NVarChar, 50).Value = gradeId ?? string.Empty;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Takes the same parameters as CoursesInAmoz and calls spBCoursesInAmozDabestan.
        /// </summary>
        public static DataTable CoursesInAmozDabestan(int yearId, string gradeId)
        {
            var cmd = new SqlCommand("spBCoursesInAmozDabestan") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.NVarChar, 50).Value = gradeId ?? string.Empty;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Columns 0-12 describe the student; from column 13 come the lessons in fixed blocks, 5
        /// columns each from lesson 201 (3 each from lesson 101 in the Dabestan variant), scores
        /// ×100 and never NULL.
        /// </summary>
        public static DataTable ResultsInAmoz(int yearId, int gradeId, int classId)
        {
            // Reads the year, grade and class results through spBResultsInAmoz; the column layout
            // is whatever the procedure returns.
            var cmd = new SqlCommand("spBResultsInAmoz") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@ClassID", SqlDbType.Int).Value = classId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Takes the same parameters as ResultsInAmoz and calls spBResultsInAmozDabestan.
        /// </summary>
        public static DataTable ResultsInAmozDabestan(int yearId, int gradeId, int classId)
        {
            var cmd = new SqlCommand("spBResultsInAmozDabestan") { CommandType = CommandType.StoredProcedure };
            cmd.Parameters.Add("@YearID", SqlDbType.Int).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.Int).Value = gradeId;
            cmd.Parameters.Add("@ClassID", SqlDbType.Int).Value = classId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        #endregion
    }
}
