 /*
  * Copies teachers, students, courses and grades from the High-Dana data context into the Amoozyar
  * data context, and creates levels, level registrations and classes from given values. Both
  * contexts are reached through Generals.DbGeneral. Each method finds the source row by its code,
  * then builds or updates the matching Amoozyar row, and submits before a later step reads a key
  * from it. Student transfer goes through CreateStudent or CreateStudentYearReg, which use
  * FillStudentFromHighDana and then FillStudentFatherMotherFromHighDana. Grade transfer needs
  * GetNewExamGroup and GetNewExam to supply the exam id that SaveGrade writes against, and
  * ResetCounters clears the shared static counters.
  */
 using System;
using System.Linq;
using DanaToAmoozyar2.Dal;
using Behsaman;
using DanaToAmoozyar2.DalHigh;
using System.Data;
using System.IO;


namespace LinqDana
{
    public static class TransferManager
    {

        /// <summary>
        /// Inserted, Updated and Exist are static, so they keep their values between calls until
        /// ResetCounters sets them back to zero.
        /// </summary>
        public static int Inserted { get; set; }
        public static int Updated { get; set; }
        public static int Exist { get; set; }
        public static bool StdNotFound { get; set; }


        /// <summary>
        /// Copies one teacher, found by teacherCode in High-Dana, into tblPersonals and registers
        /// them for yearId. Returns false only when High-Dana has no such teacher. Otherwise it
        /// inserts or updates the person, adds a year registration with a default post when none
        /// existed, and returns true.
        /// </summary>
        internal static bool UpdatePersonalToAmoozyar(int teacherCode, long yearId)
        {
            AmoozyarDbDataContext dbAmo = Generals.DbGeneral.dbAmoozyar;
            HighDanaDbDataContext dbHighDana = Generals.DbGeneral.dbHDana;

            bool isThereTeacher = false;
            bool isRegisteredForYear = false;

            DanaToAmoozyar2.DalHigh.Teacher upTeacher = dbHighDana.Teachers.SingleOrDefault(tc => tc.TeacherCode == teacherCode);
            if (upTeacher == null)
                return false;

            tblPersonal upPersonal = dbAmo.tblPersonals.FirstOrDefault(p => p.PersonalCode == teacherCode.ToString());
            // The person counts as existing only when exactly one tblPersonals row has this code.
            // With two or more matches isThereTeacher stays false, so a fresh row is built and
            // inserted instead of updating one of them.
            if (upPersonal != null
                &&
                dbAmo.tblPersonals.Count(p => p.PersonalCode == teacherCode.ToString()) <= 1)
            {
                isThereTeacher = true;
                // The year registration is only looked up for an existing person; a new person
                // always gets a registration below.
                isRegisteredForYear = dbAmo.tblPersonalsRegs
                    .Any(p => p.tblPersonalsRef == upPersonal.Serial
                        &&
                        p.tblYearsRef == yearId);
            }

            if (!isThereTeacher)
            {
                // New rows start with empty strings for text fields that the teacher does not
                // supply, 0 for blood type and reference value 1 for house state and religion.
                upPersonal =
                    new tblPersonal
                    {
                        PhotoFileName
                        =
                        string.Empty,
                        AccountNo
                        =
                        string.Empty,
                        BankBranchNo
                        =
                        string.Empty,
                        BankName
                        =
                        string.Empty,
                        BirthPlace
                        =
                        string.Empty,
                        CellPhone
                        =
                        string.Empty,
                        Comments
                        =
                        string.Empty,
                        DriverLicenseNo
                        =
                        string.Empty,
                        Email
                        =
                        string.Empty,
                        HomeAddress
                        =
                        string.Empty,
                        IDCardEmissionPlace
                        =
                        string.Empty,
                        InsuranceNo
                        =
                        string.Empty,
                        RejectComment
                        =
                        string.Empty,
                        Username
                        =
                        string.Empty,
                        GlobalCode
                        =
                        string.Empty,
                        Tel01
                        =
                        string.Empty,
                        Tel02
                        =
                        string.Empty,
                        WorkPlace
                        =
                        string.Empty,
                        WorkTel
                        =
                        string.Empty,
                        BloodType
                       =
                       0,
                        tblHouseStatesRef
                        =
                        1,
                        tblReligionsRef
                        =
                        1,
                    };
            }

            // A Sex of 0 in High-Dana is stored as true and any other value as false.
            upPersonal.Sex = upTeacher.Sex == 0 ? true : false;
            // MilaadiDate falls back to PersianDate 1300/1/1 when the birth date is null or cannot
            // be built.
            upPersonal.BirthDate = MilaadiDate(upTeacher.BirthDate);
            upPersonal.FatherName = upTeacher.FatherName;
            upPersonal.FName = upTeacher.FirstName;
            upPersonal.IDCardNo = upTeacher.IdentificationCode.ToString();
            upPersonal.LName = upTeacher.LastName;
            upPersonal.NationalCode = upTeacher.IDno.ToString();
            upPersonal.PersonalCode = upTeacher.TeacherCode.ToString();

            // Only a new row is inserted; an existing row came from a query on dbAmo, so the
            // assignments above are sent by the next SubmitChanges.
            if (!isThereTeacher)
                dbAmo.tblPersonals.InsertOnSubmit(upPersonal.Serialize());

            // The submit comes before the registration because the registration below takes its
            // reference from upPersonal.Serial.
            dbAmo.SubmitChanges();

            if (!isRegisteredForYear)
            {
                tblPersonalsReg reg = new tblPersonalsReg();
                reg.tblYearsRef = yearId;
                reg.tblPersonalsRef = upPersonal.Serial;
                // Every registration created here uses co-type reference 2.
                reg.tblPersonalsCoTypeRef = 2;
                dbAmo.tblPersonalsRegs.InsertOnSubmit(reg);
                dbAmo.SubmitChanges();

                // The registration is submitted before this lookup so reg.Serial can be read; a
                // post with title reference 1 is added only when none exists for it.
                tblPersonalsPost tempPost = dbAmo.tblPersonalsPosts
                    .FirstOrDefault
                    (p => p.tblPersonalsRegRef == reg.Serial
                    &&
                    p.tblPersonalsPostTitlesRef == 1);

                if (tempPost == null)
                {
                    tempPost = new tblPersonalsPost();
                    tempPost.tblPersonalsPostTitlesRef = 1;
                    tempPost.tblPersonalsRegRef = reg.Serial;
                    tempPost.WorkingHours = 0;
                    tempPost.DisplayOrder = 1;
                    dbAmo.tblPersonalsPosts.InsertOnSubmit(tempPost);
                    dbAmo.SubmitChanges();
                }
            }


            return true;
        }
        /// <summary>
        /// Returns the Serial of the first student whose StdNo equals studentCode, or 0 when there
        /// is none, so 0 means not found.
        /// </summary>
        internal static long GetStudentSerial(string studentCode)
        {
            AmoozyarDbDataContext dbAmo = Generals.DbGeneral.dbAmoozyar;

            tblStudentsInfo student = dbAmo.tblStudentsInfos.FirstOrDefault(s => s.StdNo == studentCode);
            if (student == null)
                return 0;

            return student.Serial;
        }

        /// <summary>
        /// True when the student, matched by StdNo, has a registration in level registration
        /// levelId; a classId of 0 skips the class test and matches any class.
        /// </summary>
        internal static bool StudentRegExists(string studentCode, long levelId, long classId)
        {
            AmoozyarDbDataContext dbAmo = Generals.DbGeneral.dbAmoozyar;

            tblStudentsRegInfo stdReg = dbAmo.tblStudentsRegInfos.FirstOrDefault
                (s => s.tblStudentsInfo.StdNo == studentCode
                    &&
                    s.tblLevelsRegRef == levelId
                    &&
                    (classId == 0 || s.tblClassesRef == classId));

            if (stdReg == null)
            {
               
                return false;            
            }

            return true;
        }

        #region helper


        /// <summary>
        /// Unpacks an integer date through PersianDate: the year is the value divided by 10000 plus
        /// 1300, the month is the next two digits and the day the last two. For example, 650312
        /// gives year 1365, month 3 and day 12. Null input, or any exception from the PersianDate
        /// constructor, yields PersianDate 1300/1/1 instead.
        /// </summary>
        static DateTime MilaadiDate(int? date)
        {
            if (date == null)
                return new PersianDate(1300, 01, 01).MilaadiDate;

            PersianDate target;
            try { target = new PersianDate(date.Value / 10000 + 1300, date.Value / 100 % 100, date.Value % 100); }
            catch (Exception) { target = new PersianDate(1300, 1, 1); }
            return target.MilaadiDate;
        }



        #endregion
        #region StdHigh to StdAmoozyar

        /// <summary>
        /// Create a students info on Amoozyar based on High-Dana std info
        /// </summary>
        /// <returns>Serial of created or updated student</returns>
        internal static long CreateStudent(string studentCode)
        {
            // Always inserts a new row without looking for an existing student with the same
            // StdNo, and returns 0 when studentCode has no High-Dana student.
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;
            HighDanaDbDataContext dbHighDana =
                Generals.DbGeneral.dbHDana;

            DanaToAmoozyar2.DalHigh.Student highStd =
                dbHighDana.Students.FirstOrDefault(st => st.StudentCode == Convert.ToInt64(studentCode));

            if (highStd == null)
                return 0;

            DanaToAmoozyar2.Dal.tblStudentsInfo newStudent = new DanaToAmoozyar2.Dal.tblStudentsInfo();

            FillStudentFromHighDana(ref newStudent, highStd);

            dbAmoozyar.tblStudentsInfos.InsertOnSubmit(newStudent.Serialize());
            // Submitting first matters because the parent step looks up father and mother rows by
            // the new student's Serial.
            dbAmoozyar.SubmitChanges();

            FillStudentFatherMotherFromHighDana(newStudent, highStd, dbAmoozyar);

            return newStudent.Serial;
        }


        /// <summary>
        /// Create ClassRegister based on High-Dana std info
        /// </summary>
        /// <returns>True if the student was registered</returns>
        internal static bool CreateStudentYearReg(long studentId, long levelId, long classId, bool isUpdate)
        {
            // Returns false when studentId has no Amoozyar row or its StdNo has no High-Dana
            // student. Otherwise it makes sure the student has a registration in levelId and
            // returns true.
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;
            HighDanaDbDataContext dbHighDana =
                Generals.DbGeneral.dbHDana;


            tblStudentsInfo upStd =
                dbAmoozyar.tblStudentsInfos.FirstOrDefault(s => s.Serial == studentId);
            if (upStd == null)
                return false;

            DanaToAmoozyar2.DalHigh.Student std =
                dbHighDana.Students.FirstOrDefault
                (s => s.StudentCode == Convert.ToInt64(upStd.StdNo));
            if (std == null)
                return false;

            // In update mode the existing row is overwritten from High-Dana, which also clears the
            // fields High-Dana does not supply, and the parent rows are refreshed.
            if (isUpdate)
            {
                FillStudentFromHighDana(ref upStd, std);
                upStd.Serialize();
                dbAmoozyar.SubmitChanges();

                FillStudentFatherMotherFromHighDana(upStd, std, dbAmoozyar);
            }


            // An existing registration for this student and level registration is reused, and only
            // its class changes, which moves the student to classId.
            tblStudentsRegInfo newStudentReg =
                dbAmoozyar.tblStudentsRegInfos.FirstOrDefault
                (s => s.tblStudentsInfoRef == studentId && s.tblLevelsRegRef == levelId);

            if (newStudentReg == null)
            {
                newStudentReg =
                    new tblStudentsRegInfo
                    {
                        tblClassesRef = classId,
                        tblLevelsRegRef = levelId,
                        tblStudentsInfoRef = studentId
                    };
                dbAmoozyar.tblStudentsRegInfos.InsertOnSubmit(newStudentReg);
            }
            else
            {
                newStudentReg.tblClassesRef = classId;
                newStudentReg.tblLevelsRegRef = levelId;
                newStudentReg.tblStudentsInfoRef = studentId;
            }

            dbAmoozyar.SubmitChanges();

            return true;
        }

        /// <summary>
        /// Overwrites the student's fields from the High-Dana student. When StudentInfos is
        /// missing, cell phone and email become empty and IsLeftHand false; a null LeftHand also
        /// gives false. A photo with at least one byte is written to disk and its file name stored;
        /// otherwise PhotoFileName stays empty.
        /// </summary>
        private static void FillStudentFromHighDana(ref tblStudentsInfo newStdData, DanaToAmoozyar2.DalHigh.Student highStd)
        {
            if (highStd.StudentInfos == null)
            {
                newStdData.IsLeftHand = false;
                newStdData.EmailAddr = newStdData.CellPhone = string.Empty;
            }
            else
            {
                string mobile = null;
                // A null mobile becomes 0, whose text "0" fails PhoneNoCheck, so the cell phone is
                // left empty.
                newStdData.CellPhone =
                    PhoneNoCheck((highStd.StudentInfos.Mobile ?? 0).ToString(), out mobile) ? mobile : string.Empty;

                newStdData.EmailAddr = highStd.StudentInfos.EmailAddress;
                newStdData.IsLeftHand
                    =
                    highStd.StudentInfos.LeftHand != null && highStd.StudentInfos.LeftHand.Value;


            }

            newStdData.Address = highStd.Address;
            newStdData.BirthDate = MilaadiDate(highStd.BirthDate);
            newStdData.BirthPlace = highStd.BirthPlace;

            // Fields with no High-Dana source are set to empty strings, also on updates, so values
            // entered earlier in them are replaced.
            newStdData.Comments = newStdData.EngFName = newStdData.EngLName = newStdData.ExtraField1 = newStdData.ExtraField2
                = newStdData.ExtraField3 = newStdData.Tel02 = newStdData.IDCardSerial1 = newStdData.IDCardSerial2 =
                    newStdData.IDCardSerial3 = newStdData.PersonalFeatures = newStdData.PhotoFileName
                        =
                  newStdData.MedicalHistory = string.Empty;

            newStdData.FName = highStd.FirstName;
            newStdData.IDCardNo = highStd.IDno;
            newStdData.IDCardPlace = highStd.IssuePlace;
            newStdData.LName = highStd.LastName;
            // NationalNo is set only when High-Dana has a national code; otherwise the row keeps
            // whatever value it had.
            if (highStd.NationalCode != null)
            {
                string temp = highStd.NationalCode.Value.ToString();
                // The numeric value's text has no leading zeros, so one or two missing characters
                // are padded back to ten. 12345678 becomes 0012345678 and 123456789 becomes
                // 0123456789, while shorter values stay unpadded.
                int len = 10 - temp.Length;
                newStdData.NationalNo = (len == 2 ? "00" + temp : len == 1 ? "0" + temp : temp);
            }
            newStdData.StdNo = highStd.StudentCode.ToString();
            newStdData.tblNationalitiesRef = 1;
            newStdData.tblReligionsRef = 1;
            newStdData.Tel01 = highStd.Telephone;

            newStdData.PhotoFileName = string.Empty;
            if
                (
                highStd.StudentPhoto != null &&
                highStd.StudentPhoto.StudentPhoto1 != null &&
                highStd.StudentPhoto.StudentPhoto1.Length > 0
                )
            {
                // The file is named from the student code plus PersonInfo.ImageExtention under
                // AmooozyarStudentImagesPath, and File.WriteAllBytes replaces an earlier file with
                // that name.
                System.IO.File.WriteAllBytes
                    (
                    Generals.DbGeneral.AmooozyarStudentImagesPath +
                    highStd.StudentCode.ToString() + PersonInfo.ImageExtention,
                    highStd.StudentPhoto.StudentPhoto1.ToArray()
                    );
                newStdData.PhotoFileName
                    =
                    highStd.StudentCode.ToString() + PersonInfo.ImageExtention;
            }
        }


        /// <summary>
        /// Updates only father and mother rows that already exist for the student and creates none.
        /// The father's first name is always refreshed. The father's cell phone and both jobs are
        /// set only when StudentInfos is present, and a null job code gives an empty job. The
        /// father's cell phone comes from the same StudentInfos.Mobile as the student's, and all
        /// changes go out in the one SubmitChanges at the end.
        /// </summary>
        private static void FillStudentFatherMotherFromHighDana(tblStudentsInfo upStd, DanaToAmoozyar2.DalHigh.Student highStd, AmoozyarDbDataContext dbAmoozyar)
        {
            tblStudentsFatherInfo fatherInfo =
                dbAmoozyar.tblStudentsFatherInfos.FirstOrDefault
                                (f => f.tblStudentsInfo.Serial == upStd.Serial);

            if (fatherInfo != null)
            {
                fatherInfo.FName = highStd.FatherName.Serialize();
                if (highStd.StudentInfos != null)
                {
                    string mobile = null;
                    fatherInfo.CellPhone = PhoneNoCheck((highStd.StudentInfos.Mobile ?? 0).ToString(), out mobile) ?
                               mobile : string.Empty;
                    fatherInfo.Job = highStd.StudentInfos.FatherJob != null ?
                        HighYearInfo.GetJobName(highStd.StudentInfos.FatherJob.Value).Serialize() : String.Empty;
                }
            }

            tblStudentsMotherInfo motherInfo =
                dbAmoozyar.tblStudentsMotherInfos.FirstOrDefault
                                (f => f.tblStudentsInfo.Serial == upStd.Serial);
            // The mother row is touched only when StudentInfos exists, because the mother's job is
            // read from it.
            if (motherInfo != null && highStd.StudentInfos != null)
            {
                motherInfo.Job = highStd.StudentInfos.MotherJob != null ?
                    HighYearInfo.GetJobName(highStd.StudentInfos.MotherJob.Value).Serialize() : string.Empty;
            }
            dbAmoozyar.SubmitChanges();
        }

        /// <summary>
        /// Accepts a mobile number in two forms and returns it as eleven characters starting with
        /// 09. Eleven characters starting with 0 then 9 are returned unchanged, and ten starting
        /// with 9 get a leading 0, so 9123456789 becomes 09123456789. Anything else, including null
        /// or empty, returns false with an empty result.
        /// </summary>
        private static bool PhoneNoCheck(string phoneNo, out string result)
        {
            result = string.Empty;
            if (!string.IsNullOrEmpty(phoneNo))
            {
                if (phoneNo.Length == 11 && phoneNo[0].ToString() == "0" && phoneNo[1].ToString() == "9")
                {
                    result = phoneNo;
                    return true;
                }
                else if (phoneNo[0].ToString() == "9" && phoneNo.Length == 10)
                {
                    result = "0" + phoneNo;
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Course
        /// <summary>
        /// Matches by course code and a tblLevels key; CourseUpdate passes the tblLevelsRef of a
        /// level registration, not the registration's own Serial.
        /// </summary>
        internal static bool CourseExist(string courseCode, long levelId)
        {
            AmoozyarDbDataContext dbAmoozyar =
               Generals.DbGeneral.dbAmoozyar;

            return dbAmoozyar.tblCourses.Any(k => k.Code == courseCode && k.tblLevelsRef == levelId);
        }
        /// <summary>
        /// Makes sure the course exists for the level behind level registration levelId and is
        /// registered in levelId. An existing course gets its type, title and units refreshed from
        /// High-Dana; otherwise a new course is inserted. Returns false when the High-Dana course
        /// is missing.
        /// </summary>
        internal static bool CourseUpdate(string courseCode, long levelId, long courseType, bool doUpdate)
        {
            AmoozyarDbDataContext dbAmoozyar =
              Generals.DbGeneral.dbAmoozyar;
            tblCoursesReg lastCourseReg;
            // Single throws when levelId matches no level registration, so levelId must be an
            // existing tblLevelsRegs Serial.
            tblLevelsReg levelReg = dbAmoozyar.tblLevelsRegs.Single(ll => ll.Serial == levelId);
            if (CourseExist(courseCode, levelReg.tblLevelsRef))
            {
                tblCourse oldCourse = dbAmoozyar.tblCourses.FirstOrDefault
                    (k => k.tblLevelsRef == levelReg.tblLevelsRef && k.Code == courseCode);

                if (oldCourse == null)
                    return false;

                DanaToAmoozyar2.DalHigh.HighDanaDbDataContext highDb =
                    Generals.DbGeneral.dbHDana;
                DanaToAmoozyar2.DalHigh.Course highCourse = highDb.Courses.FirstOrDefault
                        (c => c.CourseCode == Convert.ToInt32(courseCode));
                if (highCourse == null)
                    return false;

                // A courseType of 0 stores a null type, and a missing unit count is stored as 1.
                oldCourse.tblCoursesTypeRef = courseType == 0L ? (long?)null : courseType;
                oldCourse.Title = highCourse.Name.Serialize();
                oldCourse.Units = highCourse.Units ?? 1;

                tblCoursesReg tempReg =
                    dbAmoozyar.tblCoursesRegs.FirstOrDefault
                        (s => s.tblCoursesRef == oldCourse.Serial
                            &&
                            s.tblLevelsRegRef == levelId);


                if (tempReg == null)
                {
                    // A new registration goes after the last one in this level registration. With
                    // a highest DisplayOrder of 7 it gets 8, and with none it gets 1.
                    lastCourseReg =
                        dbAmoozyar.tblCoursesRegs.OrderByDescending(s => s.DisplayOrder).FirstOrDefault
                        (t => t.tblLevelsRegRef == levelId);
                    tblCoursesReg crg = new tblCoursesReg
                   {
                       CreationDate = DateTime.Now,
                       LastEditDate = DateTime.Now,
                       tblCoursesRef = oldCourse.Serial,
                       tblLevelsRegRef = levelId,
                       DisplayOrder = lastCourseReg == null ? 1 : lastCourseReg.DisplayOrder + 1
                   };
                    dbAmoozyar.tblCoursesRegs.InsertOnSubmit(crg);
                }
                dbAmoozyar.SubmitChanges();
                return true;
            }
            DanaToAmoozyar2.DalHigh.HighDanaDbDataContext dbHighDana = Generals.DbGeneral.dbHDana;
            DanaToAmoozyar2.DalHigh.Course highCourseToInsert = dbHighDana.Courses.FirstOrDefault
                    (c => c.CourseCode == Convert.ToInt32(courseCode));
            if (highCourseToInsert == null)
                return false;

            tblCourse newCourse = new tblCourse
            {
                tblCoursesTypeRef = courseType == 0L ? (long?)null : courseType,
                Title = highCourseToInsert.Name.Serialize(),
                Units = highCourseToInsert.Units ?? 1,
                Code = courseCode, tblLevelsRef = levelReg.tblLevelsRef
            };
            dbAmoozyar.tblCourses.InsertOnSubmit(newCourse);
            // The course is submitted first because the registration below refers to
            // newCourse.Serial.
            dbAmoozyar.SubmitChanges();

            lastCourseReg =
               dbAmoozyar.tblCoursesRegs.OrderByDescending(s => s.DisplayOrder).FirstOrDefault
               (t => t.tblLevelsRegRef == levelId);

            tblCoursesReg newCourseReg = new tblCoursesReg
            {
                CreationDate = DateTime.Now,
                LastEditDate = DateTime.Now,
                DisplayOrder = lastCourseReg == null ? 1 : lastCourseReg.DisplayOrder + 1,
                tblCoursesRef = newCourse.Serial,
                tblLevelsRegRef = levelId
            };

            dbAmoozyar.tblCoursesRegs.InsertOnSubmit(newCourseReg);
            dbAmoozyar.SubmitChanges();
            return true;
        }

        /// <summary>
        /// Sets the shared counters back to zero and StdNotFound to false.
        /// </summary>
        internal static void ResetCounters()
        {
            Inserted = 0;
            Updated = 0;
            Exist = 0;
            StdNotFound = false;
        }



        #endregion

        #region Grades
        /// <summary>
        /// Returns the Serial of the group with this title in level registration levelId. When none
        /// matches, it creates one with MaxGrade 20, so repeated calls with the same title reuse
        /// one group.
        /// </summary>
        internal static long GetNewExamGroup(long levelId, string gpTitle)
        {
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;

            tblExamsGroup gp = dbAmoozyar.tblExamsGroups.FirstOrDefault
                (s => s.tblLevelsRegRef == levelId && s.Title == gpTitle.Serialize());
            if (gp != null)
                return gp.Serial;

            gp = new tblExamsGroup();
            gp.tblLevelsRegRef = levelId;
            gp.Title = gpTitle;
            gp.MaxGrade = 20D;

            dbAmoozyar.tblExamsGroups.InsertOnSubmit(gp.Serialize());
            dbAmoozyar.SubmitChanges();

            return gp.Serial;
        }

        /// <summary>
        /// Returns the exam for the course with courseCode in levelId within examGroupId. A missing
        /// exam is created, titled after the course, with max as MaxGrade, the current time and
        /// zero duration. Returns -1 when the course is not registered in levelId.
        /// </summary>
        internal static long GetNewExam(long levelId, string courseCode, long examGroupId, double max)
        {
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;

            tblCoursesReg tempCourseReg = dbAmoozyar.tblCoursesRegs.FirstOrDefault
               (k => k.tblLevelsRegRef == levelId && k.tblCourse.Code == courseCode);
            if (tempCourseReg == null)
                return -1;

            tblExam existingExam = dbAmoozyar.tblExams.FirstOrDefault
                (k => k.tblExamsGroupsRef == examGroupId && k.tblCoursesRegRef == tempCourseReg.Serial);
            tblExam exam;
            if (existingExam != null)
                return existingExam.Serial;

            exam = new tblExam();
            exam.tblCoursesRegRef = tempCourseReg.Serial;
            exam.tblExamsGroupsRef = examGroupId;
            exam.Title = tempCourseReg.tblCourse.Title;
            exam.MaxGrade = max;
            exam.ExamDate = DateTime.Now;
            exam.Comments = string.Empty;
            exam.DocFilename = string.Empty;
            exam.Duration = 0;

            dbAmoozyar.tblExams.InsertOnSubmit(exam.Serialize());
            dbAmoozyar.SubmitChanges();
            return exam.Serial;
        }
        /// <summary>
        /// 1(inserted), 2(row updated), 4(not found std), -1(not changed)
        /// </summary>
        internal static short SaveGrade(long levelId, long examId, string stdNo, double grade, bool updateMode, bool isFirstGrade)
        {
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;

            // Incoming grades are remapped in this order: 0 becomes 1002, then 0.01 becomes 0, 97
            // becomes 1000 and 98 becomes 1001. Because 0 is tested before 0.01, an input of 0.01
            // is stored as 0, while a real 0 input is already 1002 by then. The tests use exact
            // double equality.
            if (grade == 0)
                grade = 1002;

            if (grade == 0.01)
                grade = 0;

            if (grade == 97)
                grade = 1000;

            if (grade == 98)
                grade = 1001;

            // The student is found by StdNo within level registration levelId. Without such a
            // registration nothing is saved and 4 is returned.
            tblStudentsRegInfo stdReg =
                dbAmoozyar.tblStudentsRegInfos.FirstOrDefault(k => k.tblLevelsRegRef == levelId && k.tblStudentsInfo.StdNo == stdNo);
            if (stdReg == null)
                return 4; //stdnotFound

            tblExamsResult tempResult =
                dbAmoozyar.tblExamsResults.FirstOrDefault(k => k.tblExamsRef == examId && k.tblStudentsRegInfoRef == stdReg.Serial);
            // A missing result is inserted whatever updateMode is, and 1 is returned.
            if (tempResult == null)
            {
                tblExamsResult tempExamResult = new tblExamsResult
                  {
                      tblStudentsRegInfoRef = stdReg.Serial,
                      tblExamsRef = examId,
                      Grade = grade
                  };
                dbAmoozyar.tblExamsResults.InsertOnSubmit(tempExamResult);
                dbAmoozyar.SubmitChanges();
                return 1;
            }
            // An existing result changes only in update mode and only when the grade differs, and
            // it is then flagged through IsChanged and IsChangedForCourseAve. Without update mode
            // it is left as is and -1 is returned.
            if (updateMode)
            {
                if (tempResult.Grade == grade)
                    return -1;
                tempResult.Grade = grade;
                tempResult.IsChanged = true;
                tempResult.IsChangedForCourseAve = true;
                dbAmoozyar.SubmitChanges();

                return 2;
            }
            return -1;
        }
        #endregion

        #region School

        /// <summary>
        /// Always inserts a new level without checking for an existing title, and returns its
        /// Serial after the submit.
        /// </summary>
        internal static long CreateLevel(long gradeId, string levelName, long levelOrder)
        {
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;

            tblLevel newLevel = new tblLevel
            {
                tblGradesRef = gradeId,
                Title = levelName.Serialize(),
                DisplayOrder = levelOrder
            };
            dbAmoozyar.tblLevels.InsertOnSubmit(newLevel);
            dbAmoozyar.SubmitChanges();

            return newLevel.Serial;

        }

        /// <summary>
        /// Inserts a new registration of levelId for yearId without checking for an existing one,
        /// and returns its Serial.
        /// </summary>
        internal static long CreateLevelReg(long yearId, long levelId)
        {
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;
            tblLevelsReg newLevelReg = new tblLevelsReg
            {
                tblLevelsRef = levelId,
                tblYearsRef = yearId
            };
            dbAmoozyar.tblLevelsRegs.InsertOnSubmit(newLevelReg);
            dbAmoozyar.SubmitChanges();
            return newLevelReg.Serial;
        }

        /// <summary>
        /// Inserts a new class under level registration levelId without checking for an existing
        /// title, and returns its Serial.
        /// </summary>
        internal static long CreateClass(long levelId, string className, int classOrder)
        {
            AmoozyarDbDataContext dbAmoozyar =
                Generals.DbGeneral.dbAmoozyar;
            tblClass newClass = new tblClass
            {
                tblLevelsRegRef = levelId,
                Title = className.Serialize(),
                DisplayOrder = classOrder
            };
            dbAmoozyar.tblClasses.InsertOnSubmit(newClass);
            dbAmoozyar.SubmitChanges();
            return newClass.Serial;
        }


        #endregion


    }
}
