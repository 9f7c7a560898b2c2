/*
 * Static methods that copy students, courses, teachers, exams and results into another store
 * through stored procedures, and report whether each step worked. Each method builds a
 * stored-procedure SqlCommand, fills its input parameters, adds one output parameter and runs it
 * through GeneralDAL.ExecuteCommand, then reads the outcome from that output parameter. The two
 * profile methods first read a source row with one procedure and then map its columns onto an
 * insert procedure. Global.WhichGrade picks which procedure and parameter shapes are used, and
 * ExecutionType tells GeneralDAL how to run a command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Behsaman;
using PajooheshConvert;

namespace DanaToAmoozyar2DAL
{
    public class BothDB
    {
        #region Methods

        public static bool CheckStdIdExistingInBoth(string stdID)
        {
            var cmdHead = new SqlCommand("spBStdIdExisting")
                              {
                                  CommandType = CommandType.StoredProcedure
                              };
            cmdHead.Parameters.Add("@StdID", SqlDbType.NVarChar, 50);
            cmdHead.Parameters["@StdID"].Value = stdID;
            cmdHead.Parameters.Add("@Exist", SqlDbType.SmallInt);
            cmdHead.Parameters["@Exist"].Direction = ParameterDirection.Output;
            GeneralDAL.ExecuteCommand(cmdHead, ExecutionType.NonQuery);
            if (Convert.ToInt16(cmdHead.Parameters["@Exist"].Value) == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Same check as CheckStdIdExistingInBoth, but also scoped by levelID through
        /// spBStdIdRegExisting, so a student can exist yet not be registered for this level.
        /// </summary>
        public static bool CheckStdIdRegExistingInBoth(string stdID, long levelID)
        {
            var cmdHead = new SqlCommand("spBStdIdRegExisting")
            {
                CommandType = CommandType.StoredProcedure
            };
            cmdHead.Parameters.Add("@StdID", SqlDbType.NVarChar, 50);
            cmdHead.Parameters["@StdID"].Value = stdID;
            cmdHead.Parameters.Add("@LevelID", SqlDbType.BigInt);
            cmdHead.Parameters["@LevelID"].Value = levelID;
            cmdHead.Parameters.Add("@Exist", SqlDbType.SmallInt);
            cmdHead.Parameters["@Exist"].Direction = ParameterDirection.Output;
            GeneralDAL.ExecuteCommand(cmdHead, ExecutionType.NonQuery);
            if (Convert.ToInt16(cmdHead.Parameters["@Exist"].Value) == 1)
                return true;
            return false;
        }

        public static bool StudentRegProfileInBoth(long stdID)
        {
            var cmd = new SqlCommand();
            // The grade mode picks which procedure reads the source profile. The insert procedure
            // below is the same for every grade.
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.Konkoor:
                    cmd.CommandText = "spBStudentProfile";
                    break;
                case Global.DanaAppGrades.Rahnamaee:
                    cmd.CommandText = "spBStudentProfileRahnamaee";
                    break;
                case Global.DanaAppGrades.Dabestan:
                    cmd.CommandText = "spBStudentProfileDabestan";
                    break;
            }
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@StdID", SqlDbType.BigInt);
            cmd.Parameters["@StdID"].Value = stdID;

            // Only the first row of the read is used; if the procedure returns no rows, indexing
            // Rows[0] throws and nothing is inserted.
            DataRow row = GeneralDAL.ExecuteCommand(cmd).Rows[0];

            PersianDate birthDate;
            // BirthDate is stored as a packed integer with a two-digit year offset from 1300, e.g.
            // 650312 gives 650312/10000+1300 = 1365, (650312/100)%100 = 3 and 650312%100 = 12,
            // i.e. 1365/03/12.
            try
            {
                var birthDateInt = Convert.ToInt32(row["BirthDate"]);
                birthDate = new PersianDate(birthDateInt / 10000 + 1300, (birthDateInt / 100) % 100, birthDateInt % 100);
            }
            catch (Exception)
            {
                // A DBNull or unparsable value, or a date the PersianDate constructor rejects,
                // falls back to year 1300, which is used below as the "no birth date" marker.
                birthDate = new PersianDate(1300, 1, 1);
            }




            var cmdHead = new SqlCommand("spBStudentProfileInsert")
            {
                CommandType = CommandType.StoredProcedure
            };
            cmdHead.Parameters.Add("@FName", SqlDbType.NVarChar, 150);
            cmdHead.Parameters["@FName"].Value = row["FirstName"].ToString();
            cmdHead.Parameters.Add("@LName", SqlDbType.NVarChar, 150);
            cmdHead.Parameters["@LName"].Value = row["LastName"].ToString();
            cmdHead.Parameters.Add("@FatherName", SqlDbType.NVarChar, 150);
            cmdHead.Parameters["@FatherName"].Value = row["FatherName"].ToString();

            
            cmdHead.Parameters.Add("@IDCardNo", SqlDbType.NVarChar, 50);
            // When IDNo is "0" or empty the national code is sent in its place, so the ID card
            // field is not left blank.
            cmdHead.Parameters["@IDCardNo"].Value = row["IDNo"].ToString() == "0" || row["IDNo"].ToString() == string.Empty ?
                row["NationalCode"].ToString() : row["IDNo"].ToString();


            cmdHead.Parameters.Add("@IDCardPlace", SqlDbType.NVarChar, 50);
            cmdHead.Parameters["@IDCardPlace"].Value = row["IssuePlace"].ToString();
            
            

            // The parameter is left out entirely for the 1300 marker, so the procedure gets no
            // birth date. A real birth year of 1300 is treated the same way.
            if (birthDate.Year != 1300)
            {
                cmdHead.Parameters.Add("@BirthDate", SqlDbType.DateTime);
                cmdHead.Parameters["@BirthDate"].Value = birthDate.MilaadiDate;
            }

            cmdHead.Parameters.Add("@Address", SqlDbType.NText);
            cmdHead.Parameters["@Address"].Value = row["Address"].ToString();

            cmdHead.Parameters.Add("@Tel01", SqlDbType.NVarChar, 30);
            cmdHead.Parameters["@Tel01"].Value = row["Telephone"].ToString();

            cmdHead.Parameters.Add("@NationalNo", SqlDbType.NVarChar, 50);
            // The mirror of the IDCardNo rule: a national code of "0" or empty is replaced by
            // IDNo.
            cmdHead.Parameters["@NationalNo"].Value = row["NationalCode"].ToString() == "0" || row["NationalCode"].ToString() == string.Empty
                                                          ? row["IDNo"].ToString()
                                                          : row["NationalCode"].ToString();

            
            // @FatherJob is added before the branch so both grade paths only need to set its
            // value.
            cmdHead.Parameters.Add("@FatherJob", SqlDbType.NVarChar, 50);
            // Only the Konkoor source has a BirthPlace column and stores FatherJob as a Jobs
            // value, which Global.GetJobString turns into text. The other grades already hold
            // FatherJob as text.
            if (Global.WhichGrade == Global.DanaAppGrades.Konkoor)
            {
                cmdHead.Parameters.Add("@BirthPlace", SqlDbType.NVarChar, 50);
                cmdHead.Parameters["@BirthPlace"].Value = row["BirthPlace"].ToString();
                cmdHead.Parameters["@FatherJob"].Value = Global.GetJobString((Jobs)row["FatherJob"]);
            }
            else
                cmdHead.Parameters["@FatherJob"].Value = row["FatherJob"].ToString();

            


            cmdHead.Parameters.Add("@StdNo", SqlDbType.NVarChar, 50);
            // The source student ID (a long) becomes the student number string used by the other
            // methods here, such as StudentRegisterInBoth and ResultRegisterInBoth.
            cmdHead.Parameters["@StdNo"].Value = stdID.ToString();
            cmdHead.Parameters.Add("@Success", SqlDbType.SmallInt);
            cmdHead.Parameters["@Success"].Direction = ParameterDirection.Output;
            GeneralDAL.ExecuteCommand(cmdHead, ExecutionType.NonQuery);

            // The output is unboxed straight to short, matching the SmallInt parameter type; true
            // only when the procedure reports 1.
            return (short)cmdHead.Parameters["@Success"].Value == 1;
        }

        /// <summary>
        /// Registers an existing student number in a level and class. updateReg is passed as a bit
        /// so the procedure can decide whether an existing registration is updated.
        /// </summary>
        public static bool StudentRegisterInBoth(string stdID, long levelID ,long classID,bool updateReg)
        {
            var cmd = new SqlCommand("spBStudentRegister")
            {
                CommandType = CommandType.StoredProcedure
            };

            cmd.Parameters.Add("@StdNo", SqlDbType.NVarChar,50);
            cmd.Parameters["@StdNo"].Value = stdID;

            cmd.Parameters.Add("@LevelID", SqlDbType.BigInt);
            cmd.Parameters["@LevelID"].Value = levelID;

            cmd.Parameters.Add("@UpdateReg", SqlDbType.Bit);
            cmd.Parameters["@UpdateReg"].Value = updateReg;

            cmd.Parameters.Add("@ClassID", SqlDbType.BigInt);
            cmd.Parameters["@ClassID"].Value = classID;

            cmd.Parameters.Add("@Success", SqlDbType.SmallInt);
            cmd.Parameters["@Success"].Direction = ParameterDirection.Output;
            // Database errors raised by the procedure are turned into false. Other exception types
            // still propagate to the caller.
            try
            {
                GeneralDAL.ExecuteCommand(cmd, ExecutionType.NonQuery);
            }
            catch (SqlException)
            {
                return false;
            }
            return (short)cmd.Parameters["@Success"].Value == 1;
        }

        public static bool CheckCourseExistingInBoth(string courseCode, long levelID)
        {
            var cmdHead = new SqlCommand("spBCourseExisting")
                              {
                                  CommandType = CommandType.StoredProcedure
                              };
            cmdHead.Parameters.Add("@CourseCode", SqlDbType.NVarChar, 50);
            cmdHead.Parameters["@CourseCode"].Value = courseCode;
            cmdHead.Parameters.Add("@LevelID", SqlDbType.BigInt);
            cmdHead.Parameters["@LevelID"].Value = levelID;
            cmdHead.Parameters.Add("@Exist", SqlDbType.SmallInt);
            cmdHead.Parameters["@Exist"].Direction = ParameterDirection.Output;
            GeneralDAL.ExecuteCommand(cmdHead, ExecutionType.NonQuery);
            if (Convert.ToInt16(cmdHead.Parameters["@Exist"].Value) == 1)
                return true;
            return false;
        }

        public static bool CoursesRegisterInBoth(string courseCode, long levelRegId, long courseTypeId, bool updateCourse)
        {
            var cmdHead = new SqlCommand();

            // Konkoor courses are keyed by a text code. The other grades use an integer code and
            // their own procedure, Dabestan or otherwise Rahnamaee.
            if (Global.WhichGrade == Global.DanaAppGrades.Konkoor)
            {
                cmdHead.CommandText = "spBCoursesRegister";
                cmdHead.Parameters.Add("@CourseCode", SqlDbType.NVarChar, 50);
                cmdHead.Parameters["@CourseCode"].Value = courseCode;
                
            }
            else
            {
                cmdHead.CommandText = Global.WhichGrade == Global.DanaAppGrades.Dabestan ? "spBCoursesRegisterDabestan" : "spBCoursesRegisterRahnamaee";
                cmdHead.Parameters.Add("@CourseCode", SqlDbType.Int);
                // Runs outside the try below, so a non-numeric courseCode throws FormatException
                // to the caller instead of returning false.
                cmdHead.Parameters["@CourseCode"].Value = Convert.ToInt32(courseCode);
            }

            cmdHead.CommandType = CommandType.StoredProcedure;
            
            cmdHead.Parameters.Add("@LevelInYearID", SqlDbType.BigInt);
            cmdHead.Parameters["@LevelInYearID"].Value = levelRegId;
            
            cmdHead.Parameters.Add("@UpdateCourse", SqlDbType.Bit);
            cmdHead.Parameters["@UpdateCourse"].Value = updateCourse;
            // A courseTypeId of 0 means "no type": the parameter is not added and the procedure
            // receives no @CourseTypeID at all.
            if (courseTypeId != 0)
            {
                cmdHead.Parameters.Add("@CourseTypeID", SqlDbType.BigInt);
                cmdHead.Parameters["@CourseTypeID"].Value = courseTypeId;
            }
            
            cmdHead.Parameters.Add("@Success", SqlDbType.SmallInt);
            cmdHead.Parameters["@Success"].Direction = ParameterDirection.Output;
            try
            {
                GeneralDAL.ExecuteCommand(cmdHead, ExecutionType.NonQuery);
            }
            catch (SqlException)
            {
                return false;
            }
            
            return (short)cmdHead.Parameters["@Success"].Value == 1;
        }
        
        //=================================Teacher registeration============
        public static bool PersonalsRegisterInBoth(int teacherID)
        {
            // Reads the teacher's source row by ID; as with students, Rows[0] throws when no row
            // comes back.
            var cmd = new SqlCommand("spBTeacherProfile")
            {
                CommandType = CommandType.StoredProcedure
            };

            cmd.Parameters.Add("@TeacherID", SqlDbType.Int);
            cmd.Parameters["@TeacherID"].Value = teacherID;

            DataRow row = GeneralDAL.ExecuteCommand(cmd).Rows[0];

            PersianDate birthDate;
            // Same packed-date decoding and 1300 fallback as in StudentRegProfileInBoth.
            try
            {
                var birthDateInt = Convert.ToInt32(row["BirthDate"]);
                birthDate = new PersianDate(birthDateInt / 10000 + 1300, (birthDateInt / 100) % 100, birthDateInt % 100);
            }
            catch (Exception)
            {
                birthDate = new PersianDate(1300, 1, 1);
            }




            var cmdHead = new SqlCommand("spBPersonalsRegister")
            {
                CommandType = CommandType.StoredProcedure
            };
            cmdHead.Parameters.Add("@FName", SqlDbType.NVarChar, 150);
            cmdHead.Parameters["@FName"].Value = row["FirstName"].ToString();
            cmdHead.Parameters.Add("@LName", SqlDbType.NVarChar, 150);
            cmdHead.Parameters["@LName"].Value = row["LastName"].ToString();
            cmdHead.Parameters.Add("@FatherName", SqlDbType.NVarChar, 150);
            cmdHead.Parameters["@FatherName"].Value = row["FatherName"].ToString();


            cmdHead.Parameters.Add("@IDCardNo", SqlDbType.NVarChar, 50);
            // Unlike the student insert, IDNo is passed through as is, with no national-code
            // substitute for "0" or empty.
            cmdHead.Parameters["@IDCardNo"].Value = row["IDNo"].ToString();


            cmdHead.Parameters.Add("@IDCardEmissionPlace", SqlDbType.NVarChar, 50);
            cmdHead.Parameters["@IDCardEmissionPlace"].Value = row["IssuePlace"].ToString();
            
            // Birth date is sent only when decoding succeeded; otherwise the parameter is left
            // out.
            if (birthDate.Year != 1300)
            {
                cmdHead.Parameters.Add("@BirthDate", SqlDbType.DateTime);
                cmdHead.Parameters["@BirthDate"].Value = birthDate.MilaadiDate;
            }
            
            cmdHead.Parameters.Add("@Success", SqlDbType.SmallInt);
            cmdHead.Parameters["@Success"].Direction = ParameterDirection.Output;
            // SqlException becomes false, as in the other register methods; a missing source row
            // fails earlier and is not caught.
            try
            {
                GeneralDAL.ExecuteCommand(cmdHead, ExecutionType.NonQuery);
            }
            catch (SqlException)
            {
                return false;
            }

            return (short)cmdHead.Parameters["@Success"].Value == 1;
        }


        //========================Exam==========================

        public static long ExamGroupeRegisterInBoth(long levelID, string sName)
        {
            // Creates an exam group titled sName in a level and returns the new group ID from the
            // output parameter, which can then be given to ExamRegisterInBoth as examGrouprID.
            var cmd = new SqlCommand("spBExamGroupInsert")
            {
                CommandType = CommandType.StoredProcedure
            };

            cmd.Parameters.Add("@Title", SqlDbType.NVarChar, 150);
            cmd.Parameters["@Title"].Value = sName;

            cmd.Parameters.Add("@LevelID", SqlDbType.BigInt);
            cmd.Parameters["@LevelID"].Value = levelID;

            cmd.Parameters.Add("@ExamGroupID", SqlDbType.BigInt);
            cmd.Parameters["@ExamGroupID"].Direction = ParameterDirection.Output;

            // No try here, so a SqlException reaches the caller instead of becoming a sentinel ID.
            GeneralDAL.ExecuteCommand(cmd, ExecutionType.NonQuery);

            return Convert.ToInt64(cmd.Parameters["@ExamGroupID"].Value);
        }

        public static long ExamRegisterInBoth(long levelID, string courseCode, long examGrouprID, double maxGrade)
        {
            // Creates one exam for a course code inside an exam group and returns the new exam ID,
            // which ResultRegisterInBoth then takes as examID.
            var cmd = new SqlCommand("spBExamInsert")
            {
                CommandType = CommandType.StoredProcedure
            };

            cmd.Parameters.Add("@CourseCode", SqlDbType.NVarChar, 50);
            cmd.Parameters["@CourseCode"].Value = courseCode;

            cmd.Parameters.Add("@LevelID", SqlDbType.BigInt);
            cmd.Parameters["@LevelID"].Value = levelID;

            cmd.Parameters.Add("@ExamGroupID", SqlDbType.BigInt);
            cmd.Parameters["@ExamGroupID"].Value = examGrouprID;

            // maxGrade is sent unchanged; only individual results are halved, in
            // ResultRegisterInBoth.
            cmd.Parameters.Add("@MaxGrade", SqlDbType.Float);
            cmd.Parameters["@MaxGrade"].Value = maxGrade;

            cmd.Parameters.Add("@ExamID", SqlDbType.BigInt);
            cmd.Parameters["@ExamID"].Direction = ParameterDirection.Output;

            GeneralDAL.ExecuteCommand(cmd, ExecutionType.NonQuery);

            return Convert.ToInt64(cmd.Parameters["@ExamID"].Value);
        }

        public static short ResultRegisterInBoth(long levelID, long examID, string stdNo, double grade, bool allowUpdate , bool halveGrade)
        {
            // Stores one student's grade for an exam. Unlike the other register methods it returns
            // the raw @Success code rather than a bool, so callers can tell apart values other
            // than 1.
            var cmd = new SqlCommand("spBResultsInsert")
            {
                CommandType = CommandType.StoredProcedure
            };

            //The grades of amoozyer are double the grades of hoome
            if (halveGrade && grade != 0 && grade != 0.01 && grade != 97 && grade != 98)
                grade = grade / 2;


            // Grades equal to 0, 0.01, 97 or 98 are passed through unchanged even when halving is
            // requested; any other grade is halved, e.g. 36 is sent as 18 and 19.5 as 9.75.
            cmd.Parameters.Add("@StdNo", SqlDbType.NVarChar, 50);
            cmd.Parameters["@StdNo"].Value = stdNo;

            cmd.Parameters.Add("@LevelID", SqlDbType.BigInt);
            cmd.Parameters["@LevelID"].Value = levelID;

            cmd.Parameters.Add("@ExamID", SqlDbType.BigInt);
            cmd.Parameters["@ExamID"].Value = examID;

            cmd.Parameters.Add("@Grade", SqlDbType.Float);
            cmd.Parameters["@Grade"].Value = grade;

            cmd.Parameters.Add("@AllowUpdate", SqlDbType.Bit);
            // allowUpdate is passed as a bit so the procedure can decide whether an existing
            // result for the student and exam is overwritten.
            cmd.Parameters["@AllowUpdate"].Value = allowUpdate;

            cmd.Parameters.Add("@Success", SqlDbType.SmallInt);
            cmd.Parameters["@Success"].Direction = ParameterDirection.Output;

            // Not wrapped in try, so database errors propagate instead of producing a code.
            GeneralDAL.ExecuteCommand(cmd, ExecutionType.NonQuery);

            return Convert.ToInt16(cmd.Parameters["@Success"].Value);
            

        }
        #endregion
    }

    /// <summary>
    /// Passed to GeneralDAL.ExecuteCommand to choose how a command runs. Every call in this class
    /// passes NonQuery and reads results from output parameters, while the profile reads use the
    /// overload that returns a table.
    /// </summary>
    public enum ExecutionType
    {
        Table,
        Scalar,
        NonQuery
    }
}
