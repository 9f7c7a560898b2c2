/*
 * Copies records from the Dana database into the Amoozyar database: teachers with a yearly
 * registration and post, students with contact details, photo and parents' job and phone, courses
 * with their links to level registrations, exam groups, exams and exam grades. Every method works
 * on the two shared data contexts in Generals.DbGeneral, reading from the Dana context and writing
 * to the Amoozyar one, and most methods submit their own changes at once. Each method looks a row
 * up before writing, so an existing row is updated or reused instead of duplicated. After each
 * submit the new row's serial is read back to link its child rows. The lookups imply an order:
 * ExamSerial only finds a course that CourseInsert linked to the level registration, and the grade
 * methods only find a student that UpdateStudent registered there.
 */
using System;
using System.Globalization;
using System.Linq;
using DanaToAmoozyar2.Dal;
using DanaToAmoozyar2.DalGuide;
using Behsaman;

namespace LinqDana
{
    /// <summary>
    /// کلاس مدیریت انتقال
    /// </summary>
    public static class TransferManagerGuide
    {
        /// <summary>
        /// تعداد درج
        /// </summary>
        public static int Inserted { get; set; }
        /// <summary>
        /// تعداد ویرایش
        /// </summary>
        public static int Updated { get; set; }
        /// <summary>
        /// تعداد وجود
        /// </summary>
        public static int Exist { get; set; }
        /// <summary>
        /// آیا هنرجو پیدا نشده
        /// </summary>
        public static bool StdNotFound { get; set; }
        /// <summary>
        /// انتقال معلم
        /// </summary>
        /// <param name="teacherCode">کد معلم</param>
        /// <param name="yearId">سال آموزشی</param>
        /// <returns></returns>
        internal static bool TransferTeacher(int teacherCode, long yearId)
        {
            DanaToAmoozyar2.Dal.AmoozyarDbDataContext dbAmoozyar;
            DanaToAmoozyar2.DalGuide.GuideDanaDbDataContext dbGDana;
            bool teacherExist, regExist;

            // Both contexts are shared static instances, so any SubmitChanges here also saves
            // changes that other methods left pending on the same Amoozyar context.
            dbAmoozyar = Generals.DbGeneral.dbAmoozyar;
            dbGDana = Generals.DbGeneral.dbGDana;
            teacherExist = regExist = false;

            #region دریافت معلم تاریخچه
            // Returns false, without touching Amoozyar, when the teacher code is not in Dana.
            var dbTeacher = dbGDana.Teachers.FirstOrDefault(t => t.TeacherCode == teacherCode);
            if (dbTeacher == null)
                return false;
            #endregion

            #region شرط وجود خید از قبل
            // The Amoozyar personnel code is text, so the integer code is turned into text for the
            // match.
            var localTeacher = dbAmoozyar.tblPersonals.FirstOrDefault(t => t.PersonalCode == teacherCode.ToString(CultureInfo.InvariantCulture));

            // The local row counts as existing only when it is the single row with this code; with
            // two or more matches teacherExist stays false, localTeacher is replaced below by a
            // fresh object, and a further row is inserted.
            if (localTeacher != null)
                if (dbAmoozyar.tblPersonals.Count(t => t.PersonalCode == teacherCode.ToString()) <= 1)
                {
                    teacherExist = true;

                    // A registration for the same person and year makes the registration and post
                    // steps at the end skip.
                    if (dbAmoozyar.tblPersonalsRegs.Any(t => t.tblPersonalsRef == localTeacher.Serial && t.tblYearsRef == yearId))
                        regExist = true;
                }
            #endregion

            if (!teacherExist)
            {
                // Text columns start as empty strings and the reference columns get fixed values;
                // the Dana fields copied right after overwrite some of them, such as CellPhone,
                // Tel01 and IDCardEmissionPlace.
                localTeacher = new tblPersonal
                                                               {
                                                                   PhotoFileName = "",
                                                                   AccountNo = "",
                                                                   BankBranchNo = "",
                                                                   BankName = "",
                                                                   BirthPlace = "",
                                                                   CellPhone = "",
                                                                   Comments = "",
                                                                   DriverLicenseNo = "",
                                                                   Email = "",
                                                                   HomeAddress = "",
                                                                   IDCardEmissionPlace = "",
                                                                   InsuranceNo = "",
                                                                   RejectComment = "",
                                                                   Username = "",
                                                                   GlobalCode = "",
                                                                   Tel01 = "",
                                                                   Tel02 = "",
                                                                   WorkPlace = "",
                                                                   WorkTel = "",
                                                                   BloodType = 0,
                                                                   tblHouseStatesRef = 1,
                                                                   tblReligionsRef = 1
                                                               };
            }

            // These assignments run for both a new and an existing row, so an existing teacher's
            // details are refreshed from Dana; Sex is true only when the Dana gender is 0.
            localTeacher.Sex = dbTeacher.Gender == 0;
            localTeacher.BirthDate = ToMiladiDate(dbTeacher.BirthDate);
            localTeacher.FatherName = dbTeacher.FatherName;
            localTeacher.FName = dbTeacher.FirstName;
            localTeacher.LName = dbTeacher.LastName;
            // A zero number in Dana is stored as empty text rather than "0"; the national and
            // personnel codes follow the same rule.
            localTeacher.IDCardNo = dbTeacher.IDNo == 0 ? string.Empty : dbTeacher.IDNo.ToString();
            localTeacher.IDCardEmissionPlace = dbTeacher.IssuPlace;
            localTeacher.NationalCode = dbTeacher.NationalCode == 0 ? string.Empty : dbTeacher.NationalCode.ToString();
            localTeacher.PersonalCode = dbTeacher.TeacherCode == 0 ? string.Empty : dbTeacher.TeacherCode.ToString();
            localTeacher.Tel01 = dbTeacher.HomePhone;
            localTeacher.CellPhone = dbTeacher.MobilePhone;

            if (!teacherExist)//در صورت وجود ثبت نمی شود
                dbAmoozyar.tblPersonals.InsertOnSubmit(localTeacher.Serialize());
            // For an existing teacher this submit alone saves the refreshed fields, since the
            // tracked entity was changed in place.
            dbAmoozyar.SubmitChanges();


            #region ثبت تاریخچه به همراه فاصله زمانی
            // The registration needs localTeacher.Serial, which is why it is built only after the
            // teacher has been submitted.
            if (!regExist)
            {
                var newTeacherReg = new tblPersonalsReg
                                        {
                                            tblYearsRef = yearId,
                                            tblPersonalsRef = localTeacher.Serial,
                                            tblPersonalsCoTypeRef = 2
                                        };
                dbAmoozyar.tblPersonalsRegs.InsertOnSubmit(newTeacherReg);
                // Submitting here assigns newTeacherReg.Serial, which the post lookup and the new
                // post both depend on.
                dbAmoozyar.SubmitChanges();

                // Looks for a post with title reference 1 on the new registration and adds one,
                // with zero working hours and display order 1, only when none exists.
                var post = dbAmoozyar.tblPersonalsPosts.FirstOrDefault(t => t.tblPersonalsRegRef == newTeacherReg.Serial && t.tblPersonalsPostTitlesRef == 1);
                if (post == null)
                {
                    post = new tblPersonalsPost
                    {
                        tblPersonalsPostTitlesRef = 1,
                        tblPersonalsRegRef = newTeacherReg.Serial,
                        WorkingHours = 0,
                        DisplayOrder = 1
                    };
                    dbAmoozyar.tblPersonalsPosts.InsertOnSubmit(post);
                    dbAmoozyar.SubmitChanges();
                }
            }
            #endregion

            // Returns true once the teacher is saved, whether or not a registration was added.
            return true;
        }
        /// <summary>
        /// دریافت شناسه هنرجو در آموزیار با کد ملی
        /// </summary>
        /// <param name="nationalCode">کد ملی هنرجو</param>
        /// <returns>در صورت نبودن هنرجو صفر بر میگرداند</returns>
        internal static long GetStudentSerial(string nationalCode)
        {
            tblStudentsInfo localStudent = null;

            // The stored national number is turned into an integer and back into text before
            // comparing, which drops leading zeros: a stored "0012345678" matches the argument
            // "12345678", so callers pass the code without leading zeros.
            localStudent = Generals.DbGeneral.dbAmoozyar.tblStudentsInfos.
                FirstOrDefault(t => Convert.ToInt64(t.NationalNo).ToString() == nationalCode);
            // Zero is returned when no student matched, the same convention InsertStudent uses.
            return localStudent == null ? 0 : localStudent.Serial;
        }
        /// <summary>
        /// بررسی وجود ثبت نام هنرجو
        /// </summary>
        /// <param name="nationalCode"></param>
        /// <param name="levelID">شناسه دوره (ترم) آمونس</param>
        /// <param name="classID">شناسه کلاس آموزشگاه</param>
        /// <returns>
        /// در صورت وجود ثبت نام درست می دهد و در صورت نداشتن ثبت نام برای آن دوره نادرست می دهد
        /// </returns>
        internal static bool IsStdReged(string nationalCode, long levelID, long classID)
        {
            // A classID of 0 matches a registration in the level with any class; the national
            // number is compared without leading zeros, as in GetStudentSerial.
            var result = Generals.DbGeneral.dbAmoozyar.tblStudentsRegInfos.
                FirstOrDefault(t => Convert.ToInt64(t.tblStudentsInfo.NationalNo).ToString() == nationalCode
                    && (t.tblLevelsRegRef == levelID && (classID == 0 || t.tblClassesRef == classID)));
            return result != null;
        }
        /// <summary>
        /// تبدیل تاریخ عددی به تاریخ ملادی.نکته: عدد 13910607 باعث ایجاد خطا در سیستم می شود
        /// </summary>
        /// <param name="date">تاریخ عددی بصورت سال و ماه و روز</param>
        /// <returns></returns>
        static DateTime ToMiladiDate(int? date)
        {
            // A missing date becomes 1300/1/1 in the Persian calendar, the same fallback used when
            // the date cannot be built.
            if(date == null)
            {
                return new PersianDate(1300,1,1).MilaadiDate;
            }
            PersianDate pt;
            try
            {
                 // The number holds a year offset from 1300, then the month and the day: 910607
                 // gives year 910607 / 10000 + 1300 = 1391, month 910607 / 100 % 100 = 6 and day
                 // 910607 % 100 = 7.
                 pt = new PersianDate(date.Value / 10000 + 1300,date.Value / 100 % 100,date.Value % 100);
            }
            catch (Exception)
            {
                 // Any exception while building the date falls back to 1300/1/1 instead of
                 // stopping the transfer.
                 pt = new PersianDate(1300,1,1);
            }
            return pt.MilaadiDate;
        }
        /// <summary>
        /// افزودن هنرجو به همراه تمام متعلقات و مشخصات وی از گذشته دانا
        /// </summary>
        /// <param name="nationalCode">کد ملی هنرجو</param>
        /// <returns>در صورت نبودن هنرجو صفر برمی گرداند</returns>
        internal static long InsertStudent(string nationalCode)
        {
            DanaToAmoozyar2.Dal.tblStudentsInfo newStudent;
            DanaToAmoozyar2.Dal.AmoozyarDbDataContext dbAmoozyar;
            DanaToAmoozyar2.DalGuide.GuideDanaDbDataContext dbGDana;

            dbAmoozyar = Generals.DbGeneral.dbAmoozyar;
            dbGDana = Generals.DbGeneral.dbGDana;
            // nationalCode must be numeric text, since it is converted to a long for the Dana
            // match; zero is returned, and nothing is written, when Dana has no such student.
            var danaStudent = dbGDana.Students.FirstOrDefault(t => t.NationalCode == Convert.ToInt64(nationalCode));
            if (danaStudent == null)
                return 0;

            // No check is made here for an Amoozyar student with the same national number, so each
            // call adds a new row.
            newStudent = new tblStudentsInfo();
            filltblStudentInfo(ref newStudent, danaStudent);
            dbAmoozyar.tblStudentsInfos.InsertOnSubmit(newStudent.Serialize());
            // The student is saved first so that newStudent.Serial is set.
            // FillStudentFatherMotherFromDana looks up the parent rows by that serial.
            dbAmoozyar.SubmitChanges();
            // Only parent rows that already exist are updated there; none are created.
            FillStudentFatherMotherFromDana(newStudent, danaStudent, dbAmoozyar);

            // The returned serial is the one assigned by the submit above.
            return newStudent.Serial;
        }
        /// <summary>
        /// بروزرسانی مشخصات هنرجو و قرار دادن در آن دوره آموزشی مورد نظر
        /// </summary>
        /// <param name="studentID">شناسه هنرجو در آموزیار</param>
        /// <param name="levelID">آی دی دوره آموزشی</param>
        /// <param name="classID">آی دی کلاس آموزشگاه</param>
        /// <param name="updateStd">آیا مشخصات هنرجو بروزرسانی شود</param>
        /// <returns></returns>
        internal static bool UpdateStudent(long studentID, long levelID, long classID, bool updateStd)
        {
            // Returns false, without registering, when either the Amoozyar student or its Dana
            // counterpart, found by national number, is missing.
            var upStd =
                Generals.DbGeneral.dbAmoozyar.tblStudentsInfos.FirstOrDefault(s => s.Serial == studentID);

            if (upStd == null)
                return false;

            // Converting NationalNo to a long ignores the leading zeros that filltblStudentInfo
            // adds, so the padded value still matches the numeric Dana code.
            var danaStudent =
                Generals.DbGeneral.dbGDana.Students.FirstOrDefault(s => s.NationalCode == Convert.ToInt64(upStd.NationalNo));

            if (danaStudent == null)
                return false;
            // With updateStd false the personal details and parents are left as they are, and only
            // the registration below is handled.
            if (updateStd)
            {
                filltblStudentInfo(ref upStd, danaStudent);
                upStd.Serialize();
                // The details are submitted before the parents are refreshed; the parents step
                // then submits again on the same context.
                Generals.DbGeneral.dbAmoozyar.SubmitChanges();
                FillStudentFatherMotherFromDana(upStd, danaStudent, Generals.DbGeneral.dbAmoozyar);
            }

            //ابتدا بررسی می شود که آیا هنرجو در این دوره ثبت نام شده است
            // اگر ثبت نام قبلی انجام شده بود تغییرات جدید اعمال می شوند
            // و اگر هنوز ثبت نام نشده بود ثبت نام جدید در دوره جدید صورت می گیرد
            var studentReg =
                Generals.DbGeneral.dbAmoozyar.tblStudentsRegInfos.
                FirstOrDefault(t => t.tblStudentsInfoRef == studentID && t.tblLevelsRegRef == levelID);
            // The lookup matches on student and level only, so a registration in another class of
            // the same level is moved to classID rather than duplicated.
            if (studentReg == null)
            {
                var newReg = new tblStudentsRegInfo()
                                                 {
                                                     tblClassesRef = classID,
                                                     tblLevelsRegRef = levelID,
                                                     tblStudentsInfoRef = studentID
                                                 };
                Generals.DbGeneral.dbAmoozyar.tblStudentsRegInfos.InsertOnSubmit(newReg);
            }
            else
            {
                // Only the class can actually change here; the level and the student are set to
                // the values they were matched on.
                studentReg.tblClassesRef = classID;
                studentReg.tblLevelsRegRef = levelID;
                studentReg.tblStudentsInfoRef = studentID;
            }
            // One submit saves either the new registration or the class change, and the method
            // returns true in both cases.
            Generals.DbGeneral.dbAmoozyar.SubmitChanges();
            return true;
        }
        /// <summary>
        /// عملیات ارتباط هنرجو در آمونس با دانا
        /// </summary>
        /// <param name="newStudent">هنرجو آمونس</param>
        /// <param name="danaStudent">هنرجو دانا</param>
        static void filltblStudentInfo(ref tblStudentsInfo newStudent,Student danaStudent)
        {
            #region ارتباط هنرجو در آمونس با دانا

            // Without a Dana info row, all contact fields and the photo name become empty and
            // IsLeftHand is false.
            if (danaStudent.StudentInfo == null)
            {
                newStudent.Address = newStudent.CellPhone = newStudent.EmailAddr =
                                     newStudent.Tel01 = newStudent.PhotoFileName = string.Empty;
                newStudent.IsLeftHand = false;
            }
            else
            {
                #region Find string correlative to mobile phone of student

                string tempMobilePhone = null;
                // A null Dana mobile becomes "0", which TryFormatMobileNo rejects, leaving the
                // cell phone empty; a stored 9121234567 becomes "09121234567".
                newStudent.CellPhone = TryFormatMobileNo(
                    (danaStudent.StudentInfo.Mobile ?? 0).ToString(), ref tempMobilePhone)
                        ? tempMobilePhone
                        : string.Empty;

                #endregion

                newStudent.Address = danaStudent.StudentInfo.Address;
                newStudent.EmailAddr = danaStudent.StudentInfo.EmailAddress;
                // A null LeftHand counts as false.
                newStudent.IsLeftHand = danaStudent.StudentInfo.LeftHand != null &&
                                        (bool)danaStudent.StudentInfo.LeftHand;
                // The home phone is cut to 25 characters, which suggests the target column is that
                // wide; no home phone is stored as an empty one.
                newStudent.Tel01 = danaStudent.StudentInfo.HomeTelephone == null ? string.Empty : danaStudent.StudentInfo.HomeTelephone.Length > 25 ? danaStudent.StudentInfo.HomeTelephone.Substring(0, 25) : danaStudent.StudentInfo.HomeTelephone;
                newStudent.IsLeftHand = danaStudent.StudentInfo.LeftHand != null &&
                                        (bool)danaStudent.StudentInfo.LeftHand;

                #region Write student images in amoozyar
                // The photo name stays empty unless Dana holds a non-empty photo.
                newStudent.PhotoFileName = string.Empty;

                if (danaStudent.StudentInfo.StudentPhoto != null && danaStudent.StudentInfo.StudentPhoto.Length != 0)
                {
                    // The file name is the Dana student code plus ".jpg", appended straight to the
                    // configured folder path, so that path needs its trailing separator;
                    // WriteAllBytes overwrites an earlier file with the same name.
                    System.IO.File.WriteAllBytes(
                        Generals.DbGeneral.AmooozyarStudentImagesPath + danaStudent.StudentCode.ToString(CultureInfo.InvariantCulture) + ".jpg",
                    danaStudent.StudentInfo.StudentPhoto.ToArray());

                    newStudent.PhotoFileName = danaStudent.StudentCode.ToString(CultureInfo.InvariantCulture) +
                                               ".jpg";
                }
                #endregion
            }

            #endregion

            #region مشخصات هنرجو
            // The birth date goes through ToMiladiDate, so a missing or unconvertible Dana date is
            // stored as 1300/1/1 in the Persian calendar.
            newStudent.BirthDate = ToMiladiDate(danaStudent.BirthDate);
            newStudent.BirthPlace = danaStudent.BirthPlace;
            // Fields that Dana has no source for are set to empty strings.
            newStudent.Comments = newStudent.EngFName = newStudent.EngLName = newStudent.ExtraField1 =
                                  newStudent.ExtraField2 = newStudent.ExtraField3 = newStudent.Tel02 =
                                  newStudent.IDCardSerial1 = newStudent.IDCardSerial2 = newStudent.IDCardSerial3 =
                                  newStudent.PersonalFeatures = newStudent.MedicalHistory = string.Empty;
            newStudent.FName = danaStudent.FirstName;
            newStudent.IDCardNo = danaStudent.IDno;
            newStudent.IDCardPlace = danaStudent.IssuePlace;
            newStudent.LName = danaStudent.LastName;
            if (danaStudent.NationalCode != null)
            {
                // Dana keeps the national code as a number, so leading zeros are lost. They are
                // put back to reach ten digits, at most two of them: 12345678 becomes
                // "0012345678", 123456789 becomes "0123456789", and ten digits are left alone.
                // Shorter values are kept as they are.
                var nationalNo = danaStudent.NationalCode.Value.ToString();
                var missingZeros = 10 - nationalNo.Length;
                newStudent.NationalNo = missingZeros == 2 ? "00" + nationalNo : missingZeros == 1 ? "0" + nationalNo : nationalNo;
            }
            else
                newStudent.NationalNo = string.Empty;
            // StdNo is the Dana student code as text; TransferStdResult finds registrations
            // through it.
            newStudent.StdNo = danaStudent.StudentCode.ToString();

            newStudent.tblNationalitiesRef = 1;
            newStudent.tblReligionsRef = 1;
            #endregion
        }
        /// <summary>
        /// عملیات ارتباط مشخصات هنرجو در گذشته با آمونس (خانواده و پدر و مادر)
        /// </summary>
        /// <param name="upStd">هنرجو آمونس</param>
        /// <param name="danaStudent">هنرجو دانا</param>
        /// <param name="amoozyarDb">دیتابیس آمونس</param>
        static void FillStudentFatherMotherFromDana(tblStudentsInfo upStd, Student danaStudent, AmoozyarDbDataContext amoozyarDb)
        {
            #region محاسبه مشخصات پدر
            // Both parent rows are looked up by the student's serial, so the student must already
            // be saved. A missing row has its updates skipped, because this method never inserts
            // parent rows.
            var dbFatherinfo =
                amoozyarDb.tblStudentsFatherInfos.FirstOrDefault(
                    t => t.tblStudentsInfoRef == upStd.Serial);
            #endregion

            #region محاسبه مشخصات مادر
            var dbMotherInfo = amoozyarDb.tblStudentsMotherInfos.FirstOrDefault(t => t.tblStudentsInfoRef
                                                                                     ==
                                                                                     upStd.Serial);
            #endregion

            // The student's own mobile is also used below as a phone for both parents; a missing
            // or zero value becomes empty text.
            var cellPhone = danaStudent.StudentInfo == null || danaStudent.StudentInfo.Mobile == null || danaStudent.StudentInfo.Mobile == 0
                ? string.Empty
                : danaStudent.StudentInfo.Mobile.Value.ToString(CultureInfo.InvariantCulture);

            // Without a Dana info row, the father row keeps only the name from Dana, and both
            // parents' job and cell phone are cleared.
            if (danaStudent.StudentInfo == null)
            {
                if (dbFatherinfo != null)
                {
                    dbFatherinfo.FName = danaStudent.FatherName.Serialize();
                    dbFatherinfo.Job = dbFatherinfo.CellPhone = "";
                }
                if (dbMotherInfo != null)
                {
                    dbMotherInfo.Job = dbMotherInfo.CellPhone = "";
                }
            }
            else
            {
                // formattedPhone is reused across calls. Each TryFormatMobileNo call empties it
                // first, and a cell phone is assigned only when a call succeeds, so a parent's
                // stored phone stays when neither number formats.
                string formattedPhone = string.Empty;
                if (dbFatherinfo != null)
                {
                    dbFatherinfo.FName = danaStudent.FatherName.Serialize();
                    // A job code goes through GetJobTitle, and a missing code leaves the job
                    // empty.
                    dbFatherinfo.Job = danaStudent.StudentInfo.FatherJob != null
                        ? GetJobTitle(danaStudent.StudentInfo.FatherJob.Value).Serialize()
                        : string.Empty;
                    // The father's own phone is tried first and the student's mobile second, so
                    // when both format the student's mobile is stored. For the mother the order is
                    // reversed, and her own phone wins.
                    if (TryFormatMobileNo(danaStudent.StudentInfo.FatherPhone, ref formattedPhone))
                        dbFatherinfo.CellPhone = formattedPhone;
                    if (TryFormatMobileNo(cellPhone, ref formattedPhone))
                        dbFatherinfo.CellPhone = formattedPhone;
                }

                if (dbMotherInfo != null)
                {
                    dbMotherInfo.Job = danaStudent.StudentInfo.MotherJob != null
                        ? GetJobTitle(danaStudent.StudentInfo.MotherJob.Value).Serialize()
                        : string.Empty;
                    if (TryFormatMobileNo(cellPhone, ref formattedPhone))
                        dbMotherInfo.CellPhone = formattedPhone;
                    if (TryFormatMobileNo(danaStudent.StudentInfo.MotherPhone, ref formattedPhone))
                        dbMotherInfo.CellPhone = formattedPhone;
                }
            }

            // One submit saves both parent rows.
            amoozyarDb.SubmitChanges();
        }
        /// <summary>
        /// بررسی عمومی شماره موبایل(همراه)
        /// </summary>
        /// <param name="inputMobileNo">متن ورودی که شماره موبایل است</param>
        /// <param name="outString">محاسبه ورودی با کنترلهای مربوطه</param>
        /// <returns>
        /// در صورت صحت شماره موبایل درست می دهد در غیر اینصورت نادرست می دهد
        /// و متن محاسبه شده در خروجی به ریفرنس داده می شود
        /// </returns>
        static bool TryFormatMobileNo(string inputMobileNo, ref string outString)
        {
            // The output is emptied first, so on a false return it never carries a value from an
            // earlier call.
            outString = string.Empty;
            if (string.IsNullOrEmpty(inputMobileNo))
                return false;

            // An 11-character number starting with "09" is returned unchanged.
            if (inputMobileNo.Length == 11)
            {
                var firstChar = false;
                var secondChar = false;
                if (inputMobileNo[0].ToString(CultureInfo.CurrentCulture).Equals("0"))
                    firstChar = true;
                if (inputMobileNo[1].ToString(CultureInfo.CurrentCulture).Equals("9"))
                    secondChar = true;
                if (firstChar && secondChar)
                {
                    outString = inputMobileNo;
                    return true;
                }
            }

            // A 10-character number starting with "9", as a mobile stored as an integer turns out,
            // gets its leading zero back: "9351234567" becomes "09351234567". Every other input,
            // including an 11-character one not starting with "09", returns false.
            if (inputMobileNo[0].ToString(CultureInfo.CurrentCulture).Equals("9") && (inputMobileNo.Length == 10))
            {
                outString = "0" + inputMobileNo;
                return true;
            }

            return false;
        }
        /// <summary>
        /// تبدیل نوع شغل از دانا به آمونس
        /// </summary>
        /// <param name="job"> نوع شغل</param>
        /// <returns>عنوان شغل</returns>
        static string GetJobTitle(int job)
        {
            // Maps Dana JobStatus values to Persian job titles; any value not listed falls to the
            // title for other.
            switch (job)
            {
                case (int)JobStatus.Employee:
                    return "استخدام دولتی";
                case (int)JobStatus.LawyerType:
                    return "حقوق بگیر قراردادی";
                case (int)JobStatus.Merchant:
                    return "بازرگان";
                case (int)JobStatus.Kasebat:
                    return "کسبه";
                case (int)JobStatus.PublicJobs:
                    return "مشاغل آزاد";
                case (int)JobStatus.MilitaryJobs:
                    return "نظامی و انتظامی";
                case (int)JobStatus.FarmerJob:
                    return "کشاورز";
                case (int)JobStatus.Student:
                    return "دانشجو";
                case (int)JobStatus.NearFarmer:
                    return "دامدار";
                case (int)JobStatus.Preachers:
                    return "مبلغ مذهبی";
                case (int)JobStatus.ArtistJob:
                    return "هنرمند";
                case (int)JobStatus.Worker:
                    return "کارگر";
                case (int)JobStatus.NonMarkettedPersons:
                    return "افراد بازار";
                case (int)JobStatus.Clerk:
                    return "کارمند";
                case (int)JobStatus.HomeDar:
                    return "خانه دار";
                case (int)JobStatus.Retired:
                    return "بازنشسته";
                default:
                    return "سایر";
            }
        }
        /// <summary>
        /// بررسی تعریف شدن درس در ترم
        /// </summary>
        /// <param name="courseCode">کد درس</param>
        /// <param name="levelId">شماره ترم</param>
        /// <returns></returns>
        internal static bool CourseIsDefined(string courseCode, long levelId)
        {
            // True when a course with this code already exists for the level; the argument is the
            // level itself, not a level registration.
            return Generals.DbGeneral.dbAmoozyar.tblCourses.Any(t => t.Code == courseCode && t.tblLevelsRef == levelId);//بررسی اینکه درس فعلی قبلا در آمونس گذاشته شده باشد
        }
        //اضافه کردن دوره جدید
        internal static bool CourseInsert(string courseCode, long levelRegId, long coursType, bool updateCourse)
        {
            tblCourse course;

            // Single throws when no level registration, or more than one, has this serial, so
            // levelRegId must exist.
            var levelId = Generals.DbGeneral.dbAmoozyar.tblLevelsRegs.Single(t => t.Serial == levelRegId).tblLevelsRef;

            #region بروزرسانی و افزودن دوره جدید
            // An existing course is refreshed and linked to the given registration only; a new
            // course is created and linked to every registration of its level.
            if (CourseIsDefined(courseCode, levelId))
            {
                #region بروز رسانی دوره فعلی
                // The course is fetched again by level and code, and false is returned if it is
                // not found.
                course = Generals.DbGeneral.dbAmoozyar.tblCourses.FirstOrDefault
                       (t => t.tblLevelsRef == levelId && t.Code == courseCode);
                if (course == null)
                    return false;

                // The course code must be numeric, because Convert.ToInt32 throws otherwise. When
                // it is missing from the source, the update path returns false and nothing is
                // saved, including the changes already made to course.
                var danaCourse = Generals.DbGeneral.dbGDana.Courses.
                    FirstOrDefault(t => t.CourseCode == Convert.ToInt32(courseCode));
                if (danaCourse == null)
                    return false;
                // A course type of 0 is stored as null.
                course.tblCoursesTypeRef = coursType != 0 ? (long?)coursType : null;
                course.Title = danaCourse.CourseName.Serialize();
                // Units is set to 1 in both branches.
                course.Units = 1;

                #region بررسی ارتباطی کلاس در آمونس
                // Links the course to this level registration only if it is not linked yet.
                var localRegCouerse = Generals.DbGeneral.dbAmoozyar.tblCoursesRegs.FirstOrDefault(t => t.tblCoursesRef == course.Serial
                    && t.tblLevelsRegRef == levelRegId);
                if (localRegCouerse == null)
                {
                    // The new link goes after the last one: if the highest DisplayOrder in the
                    // registration is 3, the new link gets 4, and an empty registration starts at
                    // 1.
                    var lastReg = Generals.DbGeneral.dbAmoozyar.tblCoursesRegs.Where(
                            t => t.tblLevelsRegRef == levelRegId).OrderByDescending(t => t.DisplayOrder).FirstOrDefault();
                    localRegCouerse = new tblCoursesReg
                                          {
                                              tblCoursesRef = course.Serial,
                                              tblLevelsRegRef = levelRegId,
                                              CreationDate = DateTime.Now,
                                              LastEditDate = DateTime.Now,
                                            DisplayOrder = lastReg == null ? 1 : lastReg.DisplayOrder + 1
                                          };
                    Generals.DbGeneral.dbAmoozyar.tblCoursesRegs.InsertOnSubmit(localRegCouerse);
                }
                #endregion

                // One submit saves the course changes and any new link.
                Generals.DbGeneral.dbAmoozyar.SubmitChanges();
                return true;
                #endregion
            }
            #region ادامه عملیات افزودن دوره
            else
            {
                // The course must exist in Dana; otherwise false is returned and nothing is added.
                var dbCourse =
                    Generals.DbGeneral.dbGDana.Courses.
                        FirstOrDefault(t => t.CourseCode == Convert.ToInt32(courseCode));
            if (dbCourse == null)
                return false;

                course = new tblCourse()
                           {
                               Code = courseCode,
                               tblCoursesTypeRef = coursType != 0 ? (long?)coursType : null,
                               tblLevelsRef = levelId,
                               Title = dbCourse.CourseName,
                               Units = 1
                           };

                Generals.DbGeneral.dbAmoozyar.tblCourses.InsertOnSubmit(course.Serialize());
                // Submitting first assigns course.Serial, which every link created below refers
                // to.
                Generals.DbGeneral.dbAmoozyar.SubmitChanges();

                #region درج در رکورد همه کلاسهای براساس سطح آن
                // Every registration of the same level gets the new course, not only levelRegId.
                var levels =
                    Generals.DbGeneral.dbAmoozyar.tblLevelsRegs.Where(t => t.tblLevelsRef == levelId).ToList();
                foreach (var item in levels)
                {
                    var lastReg = Generals.DbGeneral.dbAmoozyar.tblCoursesRegs.Where(
                        t => t.tblLevelsRegRef == item.Serial).OrderByDescending(t => t.DisplayOrder).
                        FirstOrDefault();
                    // DisplayOrder follows the same last-plus-one rule, counted separately for
                    // each registration.
                    var displayOrder = (long)1;
                    if (lastReg != null)
                        displayOrder = lastReg.DisplayOrder + 1;
                    var newReg = new tblCoursesReg
                                     {
                                         DisplayOrder = displayOrder,
                                         tblCoursesRef = course.Serial,
                                         tblLevelsRegRef = item.Serial
                                     };
                    Generals.DbGeneral.dbAmoozyar.tblCoursesRegs.InsertOnSubmit(newReg);
                    Generals.DbGeneral.dbAmoozyar.SubmitChanges();
                }
                #endregion
                // Returns true once the course and all its links are saved.
                return true;
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// صفر کردن شمارنده های انتقال
        /// </summary>
        internal static void ResetCounters()
        {
            // The counters and flag are static, so every caller shares them until they are reset
            // here; no other method in this class changes them.
            Inserted = 0;
            Updated = 0;
            Exist = 0;
            StdNotFound = false;
        }
        /// <summary>
        /// درج گروه امتحانی
        /// </summary>
        /// <param name="levelID">ترم</param>
        /// <param name="sName">عنوان گروه امتحان</param>
        /// <returns></returns>
        internal static long ExamGroupSerial(long levelID, string sName)
        {
            tblExamsGroup tempExamGroup;
            // levelID is matched against the level registration reference, and an existing group
            // with the same title there is reused, so repeated calls return the same serial.
            var eg = Generals.DbGeneral.dbAmoozyar.tblExamsGroups.
                Where(t => t.tblLevelsRegRef == levelID && t.Title == sName.Serialize()).ToList().
                FirstOrDefault();

            if (eg != null)
                return eg.Serial;
            // A new group gets a maximum grade of 20, and its serial is read back after the
            // submit.
            tempExamGroup = new tblExamsGroup { tblLevelsRegRef = levelID, Title = sName, MaxGrade = 20.0 };
            Generals.DbGeneral.dbAmoozyar.tblExamsGroups.InsertOnSubmit(tempExamGroup.Serialize());
            Generals.DbGeneral.dbAmoozyar.SubmitChanges();
            return tempExamGroup.Serial;
        }
        /// <summary>
        /// درج امتحان در صورت نداشتن در آمونس
        /// </summary>
        /// <param name="levelID">شماره ترم</param>
        /// <param name="courseCode">کد درس</param>
        /// <param name="examGrouprID">شماره گروه امتحان</param>
        /// <param name="max">حداکثر نمره ممکن امتحان</param>
        /// <returns></returns>
        internal static long ExamSerial(long levelID, string courseCode, long examGrouprID, double max)
        {
            tblExam newExam;
            // levelID is a level registration serial; -1 means the course has no link to that
            // registration, and CourseInsert is what creates such links.
            var localSerCoursReg = Generals.DbGeneral.dbAmoozyar.tblCoursesRegs.
                FirstOrDefault(t => t.tblLevelsRegRef == levelID && t.tblCourse.Code == courseCode);

            if (localSerCoursReg == null)
                return -1;

            // An exam already set up for this group and course link is reused, so repeated calls
            // add no exams.
            var existingExam = Generals.DbGeneral.dbAmoozyar.tblExams.
                FirstOrDefault(t => t.tblExamsGroupsRef == examGrouprID && t.tblCoursesRegRef == localSerCoursReg.Serial);

            if (existingExam != null)
                return existingExam.Serial;
            // The exam takes the course title and the current time as its date, and max is stored
            // as given.
            newExam = new tblExam
                       {
                           Title = localSerCoursReg.tblCourse.Title,
                           MaxGrade = max,
                           tblCoursesRegRef = localSerCoursReg.Serial,
                           tblExamsGroupsRef = examGrouprID,
                           ExamDate = DateTime.Now,
                           Comments = string.Empty,
                           DocFilename = string.Empty,
                           Duration = 0
                       };
            Generals.DbGeneral.dbAmoozyar.tblExams.InsertOnSubmit(newExam.Serialize());
            Generals.DbGeneral.dbAmoozyar.SubmitChanges();
            return newExam.Serial;
        }
        #region Results

        /// <summary>
        /// وارد کردن نمره برای هنرجو
        /// </summary>
        /// <param name="levelId">شماره ترم</param>
        /// <param name="examId">شماره امتحان</param>
        /// <param name="stdNo">شماره هنرجو</param>
        /// <param name="grade">نمره</param>
        /// <param name="updateOld">آیا در صورت وجود نمره </param>
        /// <param name="writeAbsenceIfNull">آیا غیبت حساب شود</param>
        /// <returns>
        /// -1:نمره ثبت نشد.زیرا نمره فعلی برای هنرجو با نمره قبلی برابری می کند یا ویرایش مجاز نیست
        /// 1:نمره جدید ثبت شد
        /// 2:نمره هنرجو ویرایش شد
        /// 4: هنرجو در این ترم ثبت نام نشده
        /// </returns> 
        internal static short TransferStdResult(long levelId, long examId, string stdNo,
             double grade, bool updateOld, bool writeAbsenceIfNull)
        {
            DanaToAmoozyar2.Dal.AmoozyarDbDataContext dbAmoozyar ;
            tblStudentsRegInfo tempStdRegInfo;
            tblExamsResult newResult;

            dbAmoozyar = Generals.DbGeneral.dbAmoozyar;
            // Some grades are recoded before storing: 0 becomes 1002, 0.01 becomes 0, 97 becomes
            // 1000 and 98 becomes 1001, and other values pass through. The 0 check runs first, so
            // a 0.01 that has become 0 is not then turned into 1002.
            if (grade == 0)
                grade = 1002;
            if (grade == 0.01)
                grade = 0;
            if (grade == 97)
                grade = 1000;
            if (grade == 98)
                grade = 1001;
            // The student is found by StdNo within the level registration; 4 means no such
            // registration.
            tempStdRegInfo = dbAmoozyar.tblStudentsRegInfos.
                FirstOrDefault(t => t.tblLevelsRegRef == levelId && t.tblStudentsInfo.StdNo == stdNo);

            if (tempStdRegInfo == null)
                return 4;
            // The first result found for this exam and registration decides between insert and
            // update.
            var localResult = dbAmoozyar.tblExamsResults.FirstOrDefault(
                t => t.tblExamsRef == examId && t.tblStudentsRegInfoRef == tempStdRegInfo.Serial);

            if (localResult == null)
            {
                newResult = new tblExamsResult
                           {
                               tblStudentsRegInfoRef = tempStdRegInfo.Serial,
                               tblExamsRef = examId,
                               Grade = grade
                           };
                // A new result is saved with the recoded grade and returns 1; its change flags are
                // not set.
                dbAmoozyar.tblExamsResults.InsertOnSubmit(newResult);
                dbAmoozyar.SubmitChanges();

                return 1;
            }
            if (!updateOld)
                return -1;

            // The comparison uses the recoded grade, so sending 0 again when 1002 is stored
            // returns -1.
            if (localResult.Grade == grade)  //در صورتی که نمره ها برابر باشند، نمره وارد نمی گردد
                return -1;
            localResult.Grade = grade;
            // Both change flags are set only when an existing grade is replaced.
            localResult.IsChanged = true;
            localResult.IsChangedForCourseAve = true;

            dbAmoozyar.SubmitChanges();
            return 2;
        }
        /// <summary>
        /// وارد کردن نمره برای هنرجو
        /// </summary>
        /// <param name="levelId">شماره ترم</param>
        /// <param name="examId">شماره امتحان</param>
        /// <param name="nationalNo">کد ملی هنرجو</param>
        /// <param name="grade">نمره</param>
        /// <param name="updateOld">آیا در صورت وجود نمره </param>
        /// <param name="writeAbsenceIfNull">آیا غیبت حساب شود</param>
        /// <returns>
        /// -1:نمره ثبت نشد.زیرا نمره فعلی برای هنرجو با نمره قبلی برابری می کند یا ویرایش مجاز نیست
        /// 1:نمره جدید ثبت شد
        /// 2:نمره هنرجو ویرایش شد
        /// 4: هنرجو در این ترم ثبت نام نشده
        /// </returns>
        internal static short TransferStdResultNational(long levelId, long examId, string nationalNo,
             double grade, bool updateOld, bool writeAbsenceIfNull)
        {
            tblStudentsRegInfo tempStdRegInfo;
            tblExamsResult newResult;

            var dbAmoozyar = Generals.DbGeneral.dbAmoozyar;

            // The grades are recoded exactly as in TransferStdResult, and the 0 check again runs
            // before the 0.01 one.
            if (grade == 0)
                grade = 1002;
            if (grade == 0.01)
                grade = 0;
            if (grade == 97)
                grade = 1000;
            if (grade == 98)
                grade = 1001;
            // Unlike GetStudentSerial, this compares NationalNo as stored, so nationalNo must
            // carry the leading zeros that filltblStudentInfo adds.
            tempStdRegInfo = dbAmoozyar.tblStudentsRegInfos.
                FirstOrDefault(t => t.tblLevelsRegRef == levelId && t.tblStudentsInfo.NationalNo == nationalNo);

            if (tempStdRegInfo == null)
                return 4;
            var localResult = dbAmoozyar.tblExamsResults.FirstOrDefault(
                t => t.tblExamsRef == examId && t.tblStudentsRegInfoRef == tempStdRegInfo.Serial);

            if (localResult == null)
            {
                newResult = new tblExamsResult
                {
                    tblStudentsRegInfoRef = tempStdRegInfo.Serial,
                    tblExamsRef = examId,
                    Grade = grade
                };
                dbAmoozyar.tblExamsResults.InsertOnSubmit(newResult);
                dbAmoozyar.SubmitChanges();

                return 1;
            }
            if (!updateOld)
                return -1;

            if (localResult.Grade == grade)  //در صورتی که نمره ها برابر باشند، نمره وارد نمی گردد
                return -1;
            localResult.Grade = grade;
            localResult.IsChanged = true;
            localResult.IsChangedForCourseAve = true;

            dbAmoozyar.SubmitChanges();
            return 2;
        }
        #endregion
    }
}
