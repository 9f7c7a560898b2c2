/*
 * Reads the Amoozyar 2 database's years, grades, levels, classes, courses, course types, staff,
 * exam groups, registered students and exam results as DataTables. Each method builds a text
 * SqlCommand whose table names are prefixed by Db, binds its filters as BigInt (or NVarChar)
 * parameters, and passes the command to GeneralDAL.ExecuteCommand, which returns the result. No
 * command is given a connection here. The methods keep no state between calls, so the lists can be
 * loaded in any order, though later filters take serials returned by earlier look-ups (a year,
 * then its grades, level registrations and classes).
 */
using System.Data;
using System.Data.SqlClient;

namespace DanaToAmoozyar2DAL
{
    /// <summary>
    /// Look-ups in the Amoozyar 2 database (PreJobs.DestinationDB), read through the work
    /// database's connection on the same server.
    /// </summary>
    public static class Amoozyar2DB
    {
        /// <summary>"[&lt;DestinationDB&gt;].dbo.": a database name cannot be a parameter, so it is quoted here.</summary>
        private static string Db
        {
            // Built again on every access, so a change to PreJobs.DestinationDB applies to the
            // next query. A null name is treated as an empty one, and each "]" is doubled so the
            // name stays inside the brackets: "a]b" gives "[a]]b].dbo.".
            get { return "[" + (PreJobs.DestinationDB ?? string.Empty).Replace("]", "]]") + "].dbo."; }
        }

        /// <summary>Code is the year's Title, RegDate/Registerdate its LowerDate/UpperDate (also returned as such).</summary>
        public static DataTable YearsInAmooz2()
        {
            // LowerDate and UpperDate are selected twice, once under the RegDate/Registerdate
            // aliases and once under their own names. Years are ordered by their end date.
            var cmd = new SqlCommand(string.Format(
                "SELECT Serial, Title AS Code, LowerDate AS RegDate, UpperDate AS Registerdate, LowerDate, UpperDate FROM {0}tblYears ORDER BY UpperDate", Db))
            {
                CommandType = CommandType.Text
            };
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Grades registered in the year: Title and Serial of the grade, GradeRegId.</summary>
        public static DataTable GradesRegInAmooz2(long yearId)
        {
            // The inner join drops any registration whose grade row is missing. Rows are ordered
            // by the grade's DisplayOrder, not by the registration.
            var cmd = new SqlCommand(string.Format(
                "SELECT g.Title, g.Serial, gr.Serial AS GradeRegId FROM {0}tblGradesReg gr JOIN {0}tblGrades g ON g.Serial = gr.tblGradesRef " +
                "WHERE gr.tblYearsRef = @YearID ORDER BY g.DisplayOrder", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@YearID", SqlDbType.BigInt).Value = yearId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Level registrations of the year for the grade: level Title, registration Serial.</summary>
        public static DataTable LevelsRegInAmooz2(long yearId, long gradeId)
        {
            // The grade filter is on the level (l.tblGradesRef), so only registrations of levels
            // belonging to that grade are returned.
            var cmd = new SqlCommand(string.Format(
                "SELECT l.Title, lr.Serial FROM {0}tblLevelsReg lr JOIN {0}tblLevels l ON l.Serial = lr.tblLevelsRef " +
                "WHERE lr.tblYearsRef = @YearID AND l.tblGradesRef = @GradeID ORDER BY l.DisplayOrder", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@YearID", SqlDbType.BigInt).Value = yearId;
            cmd.Parameters.Add("@GradeID", SqlDbType.BigInt).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        public static DataTable RegStudentsInAmooz2(long levelRegId, long classId)
        {
            var cmd = new SqlCommand(string.Format(
                "SELECT si.FName, si.LName, si.StdNo FROM {0}tblStudentsRegInfo sri JOIN {0}tblStudentsInfo si ON si.Serial = sri.tblStudentsInfoRef " +
                "WHERE sri.tblLevelsRegRef = @LevelRegID AND sri.tblClassesRef = @ClassID ORDER BY si.LName, si.FName", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@LevelRegID", SqlDbType.BigInt).Value = levelRegId;
            cmd.Parameters.Add("@ClassID", SqlDbType.BigInt).Value = classId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Classes of a level registration as Title, Serial, the same column order as the grade and
        /// level lists.
        /// </summary>
        public static DataTable ClassesInAmooz2(long levelRegId)
        {
            var cmd = new SqlCommand(string.Format(
                "SELECT Title, Serial FROM {0}tblClasses WHERE tblLevelsRegRef = @LevelRegID ORDER BY DisplayOrder", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@LevelRegID", SqlDbType.BigInt).Value = levelRegId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Every grade, with no filter.
        /// </summary>
        public static DataTable GradesInAmooz2()
        {
            var cmd = new SqlCommand(string.Format("SELECT Title, Serial FROM {0}tblGrades ORDER BY DisplayOrder", Db))
            {
                CommandType = CommandType.Text
            };
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Levels of a grade; gradeId is a grade Serial, not a grade registration.
        /// </summary>
        public static DataTable LevelsInAmooz2(long gradeId)
        {
            var cmd = new SqlCommand(string.Format(
                "SELECT Title, Serial FROM {0}tblLevels WHERE tblGradesRef = @GradeID ORDER BY DisplayOrder", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@GradeID", SqlDbType.BigInt).Value = gradeId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Course types of the grade that apply to the level (or to every level).</summary>
        public static DataTable CoursesTypesInAmooz2(long gradeId, long levelId)
        {
            // levelId is a level Serial, not a registration. For level 7 this returns the grade's
            // types with tblLevelsRef = 7 together with those whose tblLevelsRef is NULL.
            var cmd = new SqlCommand(string.Format(
                "SELECT Title, Serial FROM {0}tblCoursesType WHERE tblGradesRef = @GradeID " +
                "AND (tblLevelsRef IS NULL OR tblLevelsRef = @LevelID) ORDER BY Serial", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@GradeID", SqlDbType.BigInt).Value = gradeId;
            cmd.Parameters.Add("@LevelID", SqlDbType.BigInt).Value = levelId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>Courses registered in the level registration, which belongs to the grade.</summary>
        public static DataTable CoursesInAmooz2(long gradeId, long levelRegId)
        {
            // The joins up to tblLevels carry the grade filter: a level registration whose level
            // belongs to another grade yields an empty table. Rows follow the registration's
            // DisplayOrder.
            var cmd = new SqlCommand(string.Format(
                "SELECT cr.Serial, c.Code, c.Title, c.Units FROM {0}tblCoursesReg cr JOIN {0}tblCourses c ON c.Serial = cr.tblCoursesRef " +
                "JOIN {0}tblLevelsReg lr ON lr.Serial = cr.tblLevelsRegRef JOIN {0}tblLevels l ON l.Serial = lr.tblLevelsRef " +
                "WHERE cr.tblLevelsRegRef = @LevelRegID AND l.tblGradesRef = @GradeID ORDER BY cr.DisplayOrder", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@GradeID", SqlDbType.BigInt).Value = gradeId;
            cmd.Parameters.Add("@LevelRegID", SqlDbType.BigInt).Value = levelRegId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>The course registration of the level registration with that course code: Serial, Title.</summary>
        public static DataTable CoursesInAmooz2(long levelRegId, string courseCode)
        {
            // The code must match exactly. If one course code is registered more than once in the
            // level registration, several rows come back, ordered by title.
            var cmd = new SqlCommand(string.Format(
                "SELECT cr.Serial, c.Title FROM {0}tblCoursesReg cr JOIN {0}tblCourses c ON c.Serial = cr.tblCoursesRef " +
                "WHERE cr.tblLevelsRegRef = @LevelRegID AND c.Code = @CourseCode ORDER BY c.Title", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@LevelRegID", SqlDbType.BigInt).Value = levelRegId;
            // A null code is sent as an empty string rather than as DBNull.
            cmd.Parameters.Add("@CourseCode", SqlDbType.NVarChar, 50).Value = courseCode ?? string.Empty;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        public static DataTable PersonalsInAmooz2()
        {
            // Every staff row, unfiltered, ordered by last then first name.
            var cmd = new SqlCommand(string.Format("SELECT Serial, PersonalCode, FName, LName FROM {0}tblPersonals ORDER BY LName, FName", Db))
            {
                CommandType = CommandType.Text
            };
            return GeneralDAL.ExecuteCommand(cmd);
        }

        public static DataTable ExamGroupsInAmooz2(long levelRegId)
        {
            // Exam groups of a level registration, ordered by Serial.
            var cmd = new SqlCommand(string.Format(
                "SELECT Title, Serial FROM {0}tblExamsGroups WHERE tblLevelsRegRef = @LevelRegID ORDER BY Serial", Db))
            {
                CommandType = CommandType.Text
            };
            cmd.Parameters.Add("@LevelRegID", SqlDbType.BigInt).Value = levelRegId;
            return GeneralDAL.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Every student registered in the level registration, in the same order on every call:
        /// _StdNo, Name, FName, LName, NationalNo, ClassTitle, StdRegSerial, Grade (the result of the
        /// course registration's exam in the exam group, NULL when none).
        /// </summary>
        public static DataTable ResultsInAmooz2(long levelRegId, long courseRegId, long examGroupId)
        {
            // Name is LName, a space, then FName, with a NULL part read as empty: LName NULL and
            // FName "Ali" give " Ali". When several exams or results match, TOP 1 over e.Serial,
            // er.Serial takes the lowest exam Serial, then the lowest result Serial. The LEFT JOIN
            // keeps students without a class, with a NULL ClassTitle. sri.Serial breaks ties
            // between equal names, so the order stays the same on every call.
            var cmd = new SqlCommand(string.Format(
                "SELECT si.StdNo AS _StdNo, ISNULL(si.LName, N'') + N' ' + ISNULL(si.FName, N'') AS Name, si.FName, si.LName, si.NationalNo, " +
                "cl.Title AS ClassTitle, sri.Serial AS StdRegSerial, " +
                "(SELECT TOP 1 er.Grade FROM {0}tblExamsResults er JOIN {0}tblExams e ON e.Serial = er.tblExamsRef " +
                "WHERE er.tblStudentsRegInfoRef = sri.Serial AND e.tblCoursesRegRef = @CourseRegID AND e.tblExamsGroupsRef = @ExamGroupID " +
                "ORDER BY e.Serial, er.Serial) AS Grade " +
                "FROM {0}tblStudentsRegInfo sri JOIN {0}tblStudentsInfo si ON si.Serial = sri.tblStudentsInfoRef " +
                "LEFT JOIN {0}tblClasses cl ON cl.Serial = sri.tblClassesRef " +
                "WHERE sri.tblLevelsRegRef = @LevelRegID ORDER BY si.LName, si.FName, sri.Serial", Db))
            {
                CommandType = CommandType.Text
            };
            // All three filters must be set: students are selected by @LevelRegID alone, while the
            // other two only choose the Grade value.
            cmd.Parameters.Add("@LevelRegID", SqlDbType.BigInt).Value = levelRegId;
            cmd.Parameters.Add("@CourseRegID", SqlDbType.BigInt).Value = courseRegId;
            cmd.Parameters.Add("@ExamGroupID", SqlDbType.BigInt).Value = examGroupId;
            return GeneralDAL.ExecuteCommand(cmd);
        }
    }
}
