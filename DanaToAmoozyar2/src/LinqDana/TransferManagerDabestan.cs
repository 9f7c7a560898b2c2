using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DanaToAmoozyar2.Dal;
using System.IO;
using System.Data;
using Behsaman;
using DanaToAmoozyar2u;
using System.Windows.Forms;

namespace LinqDana
{
    /// <summary>
    /// کل عملیات مدیریت داده‌ها در درسترس دبیرستان
    /// از جمله وارد کردن داده‌های خام به پایگاه داده‌های درسترس دبیرستان
    /// نکته مهم: در تمام عملیات از بانک علاوه بر بانک خوانده شده از پی دانا برای خواندن داده‌های مربوط به نمرات استفاده می‌شود
    /// </summary>
    public static class TransferManagerDabestan
    {


        #region ثبت داده‌های یک دانش آموز خاص
        /// <summary>
        /// بررسی کدملی دانش آموزی خاص
        /// اگر دانش آموز مورد جستجو یافت شود اطلاعات آن دانش آموز در بانک درسترس ثبت شده
        /// و سپس سریال دانش آموز ثبت شده باز گردانیده می‌شود
        /// در صورت عدم یافتن مقدار صفر باز گردانیده می‌شود
        /// </summary>
        /// <param name="nationalCode">کدملی دانش آموز مورد جستجو</param>
        /// <returns>سریال دانش آموز ثبت شده در صورت یافتن و صفر در صورت عدم یافتن</returns>
        internal static long InsertStudent(string nationalCode)
        {
            {
                // Returns 0 when no student with this national code exists in the source.
                // Convert.ToInt64 throws when nationalCode is not numeric.
                AmoozyarDbDataContext dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
                PrimaryDanaDbDataContext dbPDanaLcl = Generals.DbGeneral.dbPDana;

                var student = (from i in dbPDanaLcl.Students
                               where i.NationalCode == Convert.ToInt64(nationalCode)
                               select i).FirstOrDefault();
                if (student == null)
                    return 0;

                tblStudentsInfo studentInfoDirect = new tblStudentsInfo();
                studentInfoCommonProc(ref studentInfoDirect, student);

                // The row must be submitted before stdExtraProc runs, because stdExtraProc looks
                // up the parent rows by the Serial assigned on insert.
                dbAmoozyarLcl.tblStudentsInfos.InsertOnSubmit(studentInfoDirect.Serialize());
                dbAmoozyarLcl.SubmitChanges();

                // This runs only after the student row exists. It only updates father and mother
                // rows that already point to this Serial; it never creates them.
                stdExtraProc(studentInfoDirect, student, dbAmoozyarLcl);

                return studentInfoDirect.Serial;
            }
        }

        /// <summary>
        /// بروز رسانی یک دانش آموز که به صورت خاص انتخاب شده است
        /// </summary>
        /// <param name="studentID">سریال مربوط به دانش آموز در بانک درسترس جدید</param>
        /// <param name="levelID">سریال مربوط به پایه تحصیلی که دانش آموز در آن حضور دارد</param>
        /// <param name="classID">سریال کلاس دانش آموز</param>
        /// <param name="updateStdInfo">بروز رسانی اطلاعات دانش آموز</param>
        /// <returns></returns>
        internal static bool UpdateStudent(long studentID, long levelID, long classID, bool updateStdInfo)
        {
            AmoozyarDbDataContext dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            tblStudentsInfo upStd = (from i in dbAmoozyarLcl.tblStudentsInfos
                                     where i.Serial == studentID
                                     select i).FirstOrDefault();
            if (upStd == null)
                return false;


            PrimaryDanaDbDataContext dbPDanaLcl = Generals.DbGeneral.dbPDana;

            var student = (from i in dbPDanaLcl.Students
                           where i.NationalCode == Convert.ToInt64(upStd.NationalNo)
                           select i).FirstOrDefault();
            if (student == null)
                return false;

            // When updateStdInfo is false, the profile and parent rows are left as they are, and
            // only the registration below is written.
            if (updateStdInfo)
            {
                studentInfoCommonProc(ref upStd, student);
                upStd.Serialize();
                dbAmoozyarLcl.SubmitChanges();

                stdExtraProc(upStd, student, dbAmoozyarLcl);
            }


            // There is at most one registration per student and level. An existing one is moved to
            // classID instead of a second one being added.
            var stdReg = dbAmoozyarLcl.tblStudentsRegInfos.
                FirstOrDefault(p => p.tblLevelsRegRef == levelID &&
                p.tblStudentsInfoRef == studentID);

            if (stdReg == null)
            {
                var stdItem = new tblStudentsRegInfo
                {
                    tblClassesRef = classID,
                    tblLevelsRegRef = levelID,
                    tblStudentsInfoRef = studentID
                };
                dbAmoozyarLcl.tblStudentsRegInfos.InsertOnSubmit(stdItem);
            }
            else
            {
                stdReg.tblClassesRef = classID;
                stdReg.tblLevelsRegRef = levelID;
                stdReg.tblStudentsInfoRef = studentID;
            }
            dbAmoozyarLcl.SubmitChanges();

            return true;
        }

        /// <summary>
        /// مرحله لازم برای تبدیل تاریخ عدد صحیح به شیء مربوط به تاریخ میلادی در زبان دات نت
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private static DateTime LongDateToDateTime(int? date)
        {
            if (!date.HasValue)
                return new PersianDate(1300, 1, 1).MilaadiDate;
            try
            {
                // The integer packs a Persian date as a year offset from 1300, then month, then
                // day, two digits each. Example: 10520 gives year 1301, month 5, day 20. A null
                // value or an invalid date falls back to 1300/1/1.
                return new PersianDate((date.Value / 10000) + 1300
                    , (date.Value / 100) % 100,
                    date.Value % 100).MilaadiDate;
            }
            catch (Exception)
            {
                return new PersianDate(1300, 1, 1).MilaadiDate;
            }
        }

        /// <summary>
        /// پردازش مربوط به دانش آموز و کلیات اطلاعات او مجموع عملیات به صورت خاص
        /// </summary>
        /// <param name="studentInfoDirect">شیء مربوط به اطلاعات دانش آموز که باید پر شود</param>
        /// <param name="student">شیء که قبلا در موقع خواندن از بانک پی دانا پر شده</param>
        private static void studentInfoCommonProc(ref tblStudentsInfo studentInfoDirect
            , Student student)
        {
            // Without an info row, the contact fields are emptied and left-handedness is false.
            // The fields filled below are always written.
            if (student.StudentInfos == null)
            {
                studentInfoDirect.Address = string.Empty;
                studentInfoDirect.CellPhone = string.Empty;
                studentInfoDirect.EmailAddr = string.Empty;
                studentInfoDirect.Tel01 = string.Empty;
                studentInfoDirect.PhotoFileName = string.Empty;
                studentInfoDirect.CellPhone = string.Empty;

                studentInfoDirect.IsLeftHand = false;
            }
            else
            {
                string result = null;
                studentInfoDirect.CellPhone = C_Mobile((student.StudentInfos.Mobile ?? 0).ToString(), out result) ?
                    result : string.Empty;
                studentInfoDirect.Address = student.StudentInfos.Address;
                studentInfoDirect.EmailAddr = student.StudentInfos.EmailAddress;
                studentInfoDirect.IsLeftHand = student.StudentInfos.LeftHand.HasValue
                    && student.StudentInfos.LeftHand.Value;
                // Telephone is cut to 25 characters and birth place to 40, so longer source values
                // fit the target columns.
                studentInfoDirect.Tel01 = student.StudentInfos.HomeTelephone == null ? string.Empty : (student.StudentInfos.HomeTelephone.Length > 25) ?
                    student.StudentInfos.HomeTelephone.Substring(0, 25)
                    : student.StudentInfos.HomeTelephone;

                studentInfoDirect.PhotoFileName = string.Empty;
                // The photo is saved to disk under the student code, so a later import of the same
                // student overwrites the file.
                if (student.StudentInfos.StudentPhoto != null && student.StudentInfos.StudentPhoto.Length > 0)
                {
                    File.WriteAllBytes(Generals.DbGeneral.AmooozyarStudentImagesPath +
                        student.StudentCode.ToString() + ".jpg",
                        student.StudentInfos.StudentPhoto.ToArray());

                    studentInfoDirect.PhotoFileName = student.StudentCode.ToString() + ".jpg";
                }
            }

            studentInfoDirect.BirthDate = LongDateToDateTime(student.BirthDate);
            studentInfoDirect.BirthPlace = student.BirthPlace.Length > 40 ?
                student.BirthPlace.Substring(0, 40) : student.BirthPlace;

            studentInfoDirect.Comments = string.Empty;
            studentInfoDirect.EngFName = string.Empty;
            studentInfoDirect.EngLName = string.Empty;
            studentInfoDirect.ExtraField1 = string.Empty;
            studentInfoDirect.ExtraField2 = string.Empty;
            studentInfoDirect.ExtraField3 = string.Empty;

            studentInfoDirect.Tel02 = string.Empty;
            studentInfoDirect.IDCardSerial1 = string.Empty;
            studentInfoDirect.IDCardSerial2 = string.Empty;
            studentInfoDirect.IDCardSerial3 = string.Empty;
            studentInfoDirect.FName = student.FirstName;

            studentInfoDirect.IDCardNo = student.IDno;
            studentInfoDirect.IDCardPlace = student.IssuePlace;
            studentInfoDirect.LName = student.LastName;

            if (student.NationalCode != null)
            {
                //NationalNo
                var nationalNo = student.NationalCode.Value.ToString();
                // A national code is ten digits; stored as a number it loses its leading zeros, so
                // up to two are put back here. Example: 12345678 has length 8, missingZeros = 2, and is
                // stored as "0012345678". A value of seven digits or fewer gets no padding.
                var missingZeros = 10 - nationalNo.Length;
                studentInfoDirect.NationalNo = (missingZeros == 2 ? "00" : (missingZeros == 1 ? "0" : "")) + nationalNo;
            }
            else
                studentInfoDirect.NationalNo = string.Empty;

            //PersonalFeatures
            studentInfoDirect.PersonalFeatures = string.Empty;
            studentInfoDirect.MedicalHistory = string.Empty;

            studentInfoDirect.StdNo = student.StudentCode.ToString();

            // The nationality and religion references are always set to 1 for every imported
            // student.
            studentInfoDirect.tblNationalitiesRef = 1;
            studentInfoDirect.tblReligionsRef = 1;
        }

        /// <summary>
        /// پردازش می‌شود PDana عملیاتی که بعد از خوانده شدن اطلاعات مالی دانش آموز از بانک داده‌های
        /// </summary>
        /// <param name="upStd">شیء مربوط به دانش آموز که به تازکی ثبت شده</param>
        /// <param name="student">
        /// شیء مربوط به بانک داده‌های پی دانا که به تازگی خوانده شده است
        /// <seealso cref="studentInfoDirect"/>
        /// </param>
        /// <param name="dbAmoozyarLcl">
        /// زمینه داده‌ای مورد استفاده در کل سیستم درسترس دبیرستان
        /// </param>
        private static void stdExtraProc(tblStudentsInfo upStd, Student student
            , AmoozyarDbDataContext dbAmoozyarLcl)
        {
            var fatherInfo = dbAmoozyarLcl.tblStudentsFatherInfos.
                FirstOrDefault(p => p.tblStudentsInfoRef == upStd.Serial);
            var motherInfo = dbAmoozyarLcl.tblStudentsMotherInfos.
                FirstOrDefault(p => p.tblStudentsInfoRef == upStd.Serial);

            // An empty string is used when there is no info row or the mobile is null or zero, so
            // C_Mobile rejects it and the earlier phone is kept.
            var studentMobile = student.StudentInfos == null || (student.StudentInfos.Mobile ?? 0) == 0 ? string.Empty : student.StudentInfos.Mobile.Value.ToString();

            if (student.StudentInfos == null)
            {
                // When there is no info row, an existing father row keeps only its name; job and
                // phone are cleared. An existing mother row gets job and phone cleared.
                if (fatherInfo != null)
                {
                    fatherInfo.FName = student.FatherName.Serialize();

                    fatherInfo.Job = fatherInfo.CellPhone = string.Empty;
                }

                if (motherInfo != null)
                    motherInfo.Job = motherInfo.CellPhone = string.Empty;
            }
            else
            {
                string result = string.Empty;
                /*
                بدون وابستگی به پدر و مادر هر دو به یک میزان در برنامه ذخیره می‌شود Mobile فیلد توضیحات
                */
                if (fatherInfo != null)
                {
                    fatherInfo.FName = student.FatherName.Serialize();
                    fatherInfo.Job = student.StudentInfos.FatherJob.HasValue ? student.StudentInfos.FatherJob.Value.JobCodeToTitle().Serialize() : string.Empty;
                    // The father's phone is applied first, then the shared student mobile
                    // overwrites it when valid, so the student mobile wins. For the mother the
                    // order is reversed, so her own phone wins. Each call leaves the stored value
                    // unchanged when its number is invalid.
                    fatherInfo.CellPhone = C_Mobile(student.StudentInfos.FatherPhone, out result) ?
                        result : fatherInfo.CellPhone;
                    //در صورت داشتن نمبر در قسمت موبایل
                    fatherInfo.CellPhone = C_Mobile(studentMobile, out result) ?
                        result : fatherInfo.CellPhone;
                }

                if (motherInfo != null)
                {
                    motherInfo.Job = student.StudentInfos.MotherJob.HasValue ? student.StudentInfos.MotherJob.Value.JobCodeToTitle().Serialize() : string.Empty;
                    //در صورت داشتن نمبر در قسمت موبایل
                    motherInfo.CellPhone = C_Mobile(studentMobile, out result) ?
                        result : motherInfo.CellPhone;
                    motherInfo.CellPhone = C_Mobile(student.StudentInfos.MotherPhone, out result) ?
                        result : motherInfo.CellPhone;
                }
            }

            // This submits once for all the parent changes made above.
            dbAmoozyarLcl.SubmitChanges();
        }

        /// <summary>
        /// اعتبار سنجی یک شماره تماس طبق فرمت دل به دل
        /// </summary>
        /// <param name="mobileNo">شماره مورد بررسی</param>
        /// <param name="formatted">شماره چاپ شده از رو</param>
        /// <returns>در صورت اعتبار داشتن شماره و درسترس بودن ان شماره با فرمت دل به دل
        /// مقدار صحیح و در صورت عدم اعتبار مقدار نادرست برگردانیده می‌شود</returns>
        private static bool C_Mobile(string mobileNo, out string formatted)
        {
            formatted = string.Empty;
            if (string.IsNullOrEmpty(mobileNo))
                return false;
            // Accepts an 11-character value starting with "09" as it is, and a 10-character value
            // starting with "9" by putting "0" in front. Example: "9121234567" becomes
            // "09121234567". Anything else returns false with formatted set to empty.
            if (mobileNo.Length == 11 && mobileNo[0].ToString() == "0" && mobileNo[1].ToString() == "9")
            {
                formatted = mobileNo;
                return true;
            }
            else if (mobileNo[0].ToString() == "9" && mobileNo.Length == 10)
            {
                formatted = "0" + mobileNo;
                return true;
            }

            return false;
        }
        /// <summary>
        /// DP تبدیل کد سمت پدر و مادر به تعبیر متنی در برنامه پی دانا در برنامه درسترس دبیرستان
        /// </summary>
        /// <param name="jobCode">عدد شماره سمت</param>
        /// <returns>معادل فارسی سمت</returns>
        internal static string JobCodeToTitle(this int jobCode)
        {
                // Maps the source job code to its title. Codes not listed here give an empty
                // string.
                switch (jobCode)
                {
                    case 1:
                        return "خانه دار";

                    case 2:
                        return "آزاد";

                    case 3:
                        return "آزاد خصوصی";

                    case 4:
                        return "آموزش و پرورش";

                    case 5:
                        return "بازنشسته";

                    case 8:
                        return "دانشگاه";

                    case 9:
                        return "دست مزدی";

                    case 10:
                        return "دولتی";

                    case 11:
                        return "زهدانشگاه";

                    case 12:
                        return "شغل ازاد";

                    case 13:
                        return "قوایی";

                    case 15:
                        return "کارمند پیمانی";

                    case 16:
                        return "نیروهای مسلح";

                    case 98:
                        return "متوفی";

                    case 99:
                        return "نامعلوم";

                    default:
                        return string.Empty;
                }



        }
        #endregion

        #region ثبت داده‌های مربوط به تدریس یک دانش آموز در درسترس دبیرستان

        /// <summary>
        /// بایستی استفاده نادرست از این بخش با توجه به محدودیت‌های درسترس در بحث
        /// وابستگی پایه کلاسی به گروه‌های دانش آموزی و همچنین نبود جدول میانی از
        /// طریق این بخش و این متد و متدها و امکانات مشابه آن ممکن گردد
        /// </summary>
        /// <param name="courseCode">کد حوزه درسی که دانش آموز در آن حضور داشته</param>
        /// <param name="levelRegId">
        /// کد مربوط به بهم پیوستگی پایه تحصیلی که دانش آموز در آن حضور داشته و حضور
        /// دانش آموز در حوزه درسی مورد اشاره واقع شده
        /// </param>
        /// <returns>
        /// نتیجه عملیات انجام شده در صورت موفقیت مقدار صحیح و در غیر اینصورت مقدار نادرست
        /// </returns>
        internal static bool RegisterCourse(string courseCode, long levelRegId,
            bool updateCourseText, int danaYear, int danaPeriod, bool importTopics)
        {
            long levelId;
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            try
            {
                // First() throws when levelRegId does not exist, and that is reported as false.
                levelId = (from i in dbAmoozyarLcl.tblLevelsRegs
                           where i.Serial == levelRegId
                           select i.tblLevelsRef).First();
            }
            catch
            {
                return false;
            }


            var dbPDanaLcl = Generals.DbGeneral.dbPDana;

            // Convert.ToInt32 requires courseCode to be numeric.
            var course = (from i in dbPDanaLcl.Courses
                          where i.CourseCode == Convert.ToInt32(courseCode)
                          select i).FirstOrDefault();
            if (course == null)
                return false;

            long courseSerial = 0;
            long courseRegSerial;





            bool needsCourseReg = true;
            // An existing course registration for this level is reused. Otherwise the course is
            // found or created per level, and then a registration is added.
            var courseRegCurrent = (from i in dbAmoozyarLcl.tblCoursesRegs
                                    where i.tblLevelsRegRef == levelRegId
                                        && i.tblCourse.Code == courseCode
                                    select i).FirstOrDefault();
            if (courseRegCurrent == null)
            {
                var newCourse = (from i in dbAmoozyarLcl.tblCourses
                                 where i.Code == courseCode && i.tblLevelsRef == levelId
                                 select i).FirstOrDefault();
                if (newCourse == null)
                {
                    newCourse = new tblCourse
                    {
                        Code = courseCode,
                        tblCoursesTypeRef = null,
                        tblLevelsRef = levelId,
                        Title = course.CourseName,
                        Units = 1
                    };
                    dbAmoozyarLcl.tblCourses.InsertOnSubmit(newCourse.Serialize());
                    dbAmoozyarLcl.SubmitChanges();

                    courseSerial = newCourse.Serial;

                    // Course type 2 also needs a discipline row. For an existing course, that row
                    // is added only in update mode.
                    if (course.CourseType == 2)
                    {
                        var descriptive = new tblDisciplinesCourse { tblCoursesRef = courseSerial };
                        dbAmoozyarLcl.tblDisciplinesCourses.InsertOnSubmit(descriptive);
                        dbAmoozyarLcl.SubmitChanges();
                    }
                }
                else if (updateCourseText)
                {
                    courseSerial = newCourse.Serial;
                    newCourse.Title = course.CourseName.Serialize();
                    dbAmoozyarLcl.SubmitChanges();
                    if (course.CourseType == 2)
                    {
                        var descriptive = (from i in dbAmoozyarLcl.tblDisciplinesCourses
                                           where i.tblCoursesRef == courseSerial
                                           select i).FirstOrDefault();
                        if (descriptive == null)
                        {
                            var disciplineCourse = new tblDisciplinesCourse { tblCoursesRef = courseSerial };
                            dbAmoozyarLcl.tblDisciplinesCourses.InsertOnSubmit(disciplineCourse);
                            dbAmoozyarLcl.SubmitChanges();
                        }
                    }
                }
                else
                    courseSerial = newCourse.Serial;
            }
            else
            {
                courseSerial = courseRegCurrent.tblCoursesRef;
                needsCourseReg = false;
            }






            if (needsCourseReg)
            {
                // The new registration gets the next display order across all registrations, not
                // per level.
                var lastCourseReg = (from i in dbAmoozyarLcl.tblCoursesRegs
                               orderby i.DisplayOrder descending
                               select i).FirstOrDefault();
                var item = new tblCoursesReg
                {
                    tblCoursesRef = courseSerial,
                    tblLevelsRegRef = levelRegId,
                    DisplayOrder = (lastCourseReg == null ? 1 : lastCourseReg.DisplayOrder + 1)
                };
                dbAmoozyarLcl.tblCoursesRegs.InsertOnSubmit(item.Serialize());
                dbAmoozyarLcl.SubmitChanges();
                courseRegSerial = item.Serial;
            }
            else
                courseRegSerial = courseRegCurrent.Serial;


            var courseTopics = new List<CourseTopic>();
            if (importTopics)
            {
                courseTopics = (from i in dbPDanaLcl.CourseTopics
                           where i.CourseCode == Convert.ToInt32(courseCode)
                                 && i.TimeYear == danaYear
                                 && i.TimeDore == danaPeriod
                           select i).ToList();
                if (courseTopics.Any())
                {
                    foreach (var item in courseTopics)
                    {
                        // Topics are matched by code within this course registration. A missing
                        // topic is appended after the highest display order for the course code
                        // across all levels.
                        var existingTopic = (from i in dbAmoozyarLcl.tblDescriptiveCoursesTopics
                                       where i.Code == item.TopicCode
                                             && i.tblCoursesReg.tblCourse.Code == courseCode
                                             && i.tblCoursersRegRef == courseRegSerial
                                       select i).FirstOrDefault();
                        if (existingTopic == null)
                        {
                            var lastTopic = (from i in dbAmoozyarLcl.tblDescriptiveCoursesTopics
                                       where i.tblCoursesReg.tblCourse.Code == courseCode
                                       orderby i.DisplayOrder descending
                                       select i).FirstOrDefault();

                            var topic = new tblDescriptiveCoursesTopic
                            {
                                Code = item.TopicCode,
                                DisplayOrder = (lastTopic == null ? 1 : lastTopic.DisplayOrder + 1),
                                tblCoursersRegRef = courseRegSerial,
                                Title = item.Description
                            };
                            dbAmoozyarLcl.tblDescriptiveCoursesTopics.InsertOnSubmit(topic.Serialize());
                            dbAmoozyarLcl.SubmitChanges();
                        }
                        else if (updateCourseText)
                        {
                            existingTopic.Title = item.Description.Serialize();
                            dbAmoozyarLcl.SubmitChanges();
                        }
                    }
                }
            }

            return true;
        }

        internal static bool CourseExists(string courseCode, long levelId)
        {
            return
                Generals.DbGeneral.dbAmoozyar.tblCourses
                .Any(p => p.Code == courseCode && p.tblLevelsRef == levelId);
        }

        internal static bool ClassExists(string className, long levelRegId)
        {

            // The whole class table is loaded because Deserialize cannot run inside the SQL query.
            // The titles are compared after normalising them with Serialize, Deserialize and Trim.
            var cls = Generals.DbGeneral.dbAmoozyar.tblClasses.ToList();
            return cls.Any(p => p.Title.Deserialize() == className.Serialize().Deserialize().Trim() && p.tblLevelsRegRef == levelRegId);
        }

        internal static bool CourseRegExists(string courseCode, long levelRegId)
        {
            return
                Generals.DbGeneral.dbAmoozyar.tblCoursesRegs
                .Any(p => p.tblCourse.Code == courseCode && p.tblLevelsRegRef == levelRegId);
        }

        internal static long StudentSerialByNationalCode(string nationalCode)
        {
            // NationalNo goes through Int64 so that leading zeros are dropped before comparing,
            // which means the caller must pass the code without leading zeros. A non-numeric
            // stored value makes the conversion fail.
            var std = Generals.DbGeneral.dbAmoozyar.tblStudentsInfos.
                FirstOrDefault(p => Convert.ToInt64(p.NationalNo).ToString() == nationalCode);

            if (std == null)
                return 0;
            else
                return std.Serial;
        }

        internal static bool StudentRegExists(string nationalCode, long levelId, long classId)
        {
            var stdRegInfo = Generals.DbGeneral.dbAmoozyar.tblStudentsRegInfos
                .FirstOrDefault(p => Convert.ToInt64(p.tblStudentsInfo.NationalNo).ToString() == nationalCode && p.tblLevelsRegRef == levelId &&
                    (classId == 0 || p.tblClassesRef == classId));

            return (stdRegInfo != null);
        }

        internal static bool TeacherExists(string teacherCode)
        {
            return Generals.DbGeneral.dbAmoozyar.tblPersonals
                .Any(p => p.PersonalCode == teacherCode);
        }

        internal static long RegisterTeacher(string teacherCode, long levelRegId, bool updateTeacher)
        {
            AmoozyarDbDataContext dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            PrimaryDanaDbDataContext dbPDanaLcl = Generals.DbGeneral.dbPDana;

            // Returns 0 when the teacher is missing from the source or levelRegId is unknown;
            // otherwise it returns the staff registration Serial.
            var teacherItem = (from i in dbPDanaLcl.Teachers
                               where i.TeacherCode == Convert.ToInt64(teacherCode)
                               select i).FirstOrDefault();
            if (teacherItem == null)
                return 0;

            var levelReg = (from i in dbAmoozyarLcl.tblLevelsRegs
                         where i.Serial == levelRegId
                         select i).FirstOrDefault();
            if (levelReg == null)
                return 0;

            long trgYear = levelReg.tblYearsRef;



            var personTemp = dbAmoozyarLcl.tblPersonals
                        .FirstOrDefault(p => p.PersonalCode == teacherCode);
            if (personTemp == null)
            {
                personTemp = new tblPersonal
                {
                    BirthDate = LongDateToDateTime(teacherItem.BirthDate),
                    FatherName = teacherItem.FatherName,
                    FName = teacherItem.FirstName,
                    Sex = (!teacherItem.Gender.HasValue) || teacherItem.Gender.Value > 0,
                    Tel01 = teacherItem.HomePhone,
                    IDCardNo = (teacherItem.IDNo == null) ? "" : teacherItem.IDNo.Value.ToString(),
                    IDCardEmissionPlace = teacherItem.IssuPlace,
                    LName = teacherItem.LastName,
                    CellPhone = teacherItem.MobilePhone,
                    NationalCode = (teacherItem.NationalCode == null) ? "" : teacherItem.NationalCode.Value.ToString(),
                    PersonalCode = teacherItem.TeacherCode.ToString(),
                    BloodType = 0,

                    tblReligionsRef = 1,
                    tblHouseStatesRef = 1,


                    PhotoFileName = "",
                    Username = "",
                    WorkPlace = "",
                    WorkTel = "",
                    AccountNo = "",

                    BankBranchNo = "",
                    BankName = "",
                    BirthPlace = "",
                    Comments = "",
                    DriverLicenseNo = "",
                    Email = "",
                    GlobalCode = "",
                    Tel02 = "",
                    HomeAddress = "",
                    InsuranceNo = "",
                    RejectComment = ""
                };

                dbAmoozyarLcl.tblPersonals.InsertOnSubmit(personTemp.Serialize());
                dbAmoozyarLcl.SubmitChanges();
            }
            else if (updateTeacher)
            {
                personTemp.BirthDate = LongDateToDateTime(teacherItem.BirthDate);
                personTemp.FatherName = teacherItem.FatherName;
                personTemp.FName = teacherItem.FirstName;
                personTemp.Sex = (!teacherItem.Gender.HasValue) || teacherItem.Gender.Value > 0;
                personTemp.Tel01 = teacherItem.HomePhone;

                personTemp.IDCardNo = (teacherItem.IDNo == null) ? "" : teacherItem.IDNo.Value.ToString();
                personTemp.IDCardEmissionPlace = teacherItem.IssuPlace;
                personTemp.LName = teacherItem.LastName;
                personTemp.CellPhone = teacherItem.MobilePhone;
                personTemp.NationalCode = (teacherItem.NationalCode == null) ? "" : teacherItem.NationalCode.Value.ToString();
                personTemp.PersonalCode = teacherItem.TeacherCode.ToString();
                personTemp.BloodType = 0;

                dbAmoozyarLcl.SubmitChanges();
            }


            // The existing staff registration is found by person and the level's year, so a
            // registration from another year is not reused.
            var regpersonRegTemp = dbAmoozyarLcl.tblPersonalsRegs
                .FirstOrDefault(p => p.tblPersonalsRef == personTemp.Serial && p.tblYearsRef == trgYear);

            if (regpersonRegTemp == null)
            {
                regpersonRegTemp = new tblPersonalsReg
                {
                    EndRegDate = null,
                    RegDate = null,
                    tblPersonalsCoTypeRef = 3,
                    tblPersonalsRef = personTemp.Serial,
                    tblYearsRef = trgYear
                };
                dbAmoozyarLcl.tblPersonalsRegs.InsertOnSubmit(regpersonRegTemp);
                dbAmoozyarLcl.SubmitChanges();
            }



            // Makes sure the person has post title 1 under this registration, adding it once.
            var regPost = dbAmoozyarLcl.tblPersonalsPosts
                .FirstOrDefault(p => p.tblPersonalsRegRef == regpersonRegTemp.Serial &&
                    p.tblPersonalsPostTitlesRef == 1);
            if (regPost == null)
            {
                regPost = new tblPersonalsPost
                {
                    tblPersonalsPostTitlesRef = 1,
                    tblPersonalsRegRef = regpersonRegTemp.Serial,
                    WorkingHours = 0,
                    DisplayOrder = 1,
                };
                dbAmoozyarLcl.tblPersonalsPosts.InsertOnSubmit(regPost);
                dbAmoozyarLcl.SubmitChanges();
            }


            return regpersonRegTemp.Serial;
        }

        internal static bool RegisterClass(string classTitle, string serialNo, long teacherRegId, long levelRegId, bool updatemode)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            // When updatemode is off, a new class is always inserted, even if a matching one
            // exists. Convert.ToInt64 requires serialNo to be numeric.
            var cls = dbAmoozyarLcl.tblClasses.ToList().FirstOrDefault(p => p.Title.Deserialize() == classTitle.Serialize().Deserialize().Trim() && p.tblLevelsRegRef == levelRegId);
            if (updatemode && cls != null)
            {
                cls.tblLevelsRegRef = levelRegId;
                cls.Title = classTitle.Trim().Serialize();
                cls.Code = serialNo;
                cls.DisplayOrder = Convert.ToInt64(serialNo);
            }
            else
            {
                cls = new tblClass
                {
                    tblLevelsRegRef = levelRegId,
                    Title = classTitle.Trim(),
                    Code = serialNo,
                    DisplayOrder = Convert.ToInt64(serialNo)
                };
                dbAmoozyarLcl.tblClasses.InsertOnSubmit(cls.Serialize());
            }
            dbAmoozyarLcl.SubmitChanges();

            var teacherToClass = dbAmoozyarLcl.tblDescriptiveTeacherToClasses
                .FirstOrDefault(p => p.tblClassesRef == cls.Serial &&
                    p.tblPersonalsRegRef == teacherRegId);
            if (teacherToClass == null)
            {
                teacherToClass = new tblDescriptiveTeacherToClass
                {
                    tblClassesRef = cls.Serial,
                    tblPersonalsRegRef = teacherRegId
                };
                dbAmoozyarLcl.tblDescriptiveTeacherToClasses.InsertOnSubmit(teacherToClass);
                dbAmoozyarLcl.SubmitChanges();
            }
            // Returns true once the teacher-class link exists, whether it already existed or was
            // created now.
            return teacherToClass.Serial > 0;
        }
        #endregion

        #region وارد کردن داده‌های خام در پایگاه داده‌های درسترس دبیرستان

        /// <summary>
        /// تعداد رکوردهای وارد شده در این عملیات
        /// </summary>
        public static int Inserted { get; set; }
        /// <summary>
        /// تعداد رکوردهای به‌روز شده در این عملیات
        /// </summary>
        public static int Updated { get; set; }
        /// <summary>
        /// تعداد موارد یافت شده در این عملیات
        /// </summary>
        public static int Exist { get; set; }

        /// <summary>
        /// نشانگر عدم وجود رکورد دانش آموز مربوطه در بانخ داده‌های پی دانا
        /// </summary>
        public static bool StdNotFound { get; set; }

        /// <summary>
        /// مقدار دهی به پارامترهای نمونه واحد در این بخش در ابتدای عملیات
        /// </summary>
        internal static void ResetCounters()
        {
            Inserted = 0;
            Updated = 0;
            Exist = 0;
            StdNotFound = false;
        }
        /// <summary>
        /// بخش مربوط به پایه تحصیلی در مقابل هر گروه آزمایشی
        /// </summary>
        /// <param name="levelId">سریال پایه تحصیلی</param>
        /// <param name="sName">زمینه نامی</param>
        /// <returns>شماره سریال</returns>
        internal static long DescriptiveExamGroupSerial(long levelId, string sName)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            var temp = dbAmoozyarLcl.tblDescriptiveExamGroups
                .FirstOrDefault(p => p.tblLevelsRegRef == levelId &&
                                     p.Title == sName.Serialize());

            tblDescriptiveExamGroup trg;
            if (temp == null)
            {
                // A new group is placed after the highest display order within this level.
                var lastGroup = dbAmoozyarLcl.tblDescriptiveExamGroups
                            .Where(p => p.tblLevelsRegRef == levelId)
                            .OrderByDescending(p => p.DisplayOrder).FirstOrDefault();

                trg = new tblDescriptiveExamGroup
                {
                    tblLevelsRegRef = levelId,
                    Title = sName,
                    DisplayOrder = (lastGroup == null ? 1 : lastGroup.DisplayOrder + 1)
                };

                dbAmoozyarLcl.tblDescriptiveExamGroups.InsertOnSubmit(trg.Serialize());
                dbAmoozyarLcl.SubmitChanges();
            }
            else
                trg = temp;



            return trg.Serial;
        }

        internal static long ExamsGroupSerial(long levelId, string sName)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            var temp = dbAmoozyarLcl.tblExamsGroups
                .FirstOrDefault(p => p.tblLevelsRegRef == levelId
                    && p.Title == sName.Serialize());

            tblExamsGroup trg;
            if (temp == null)
            {
                // New exam groups are created with a maximum grade of 20.
                trg = new tblExamsGroup();
                trg.tblLevelsRegRef = levelId;
                trg.Title = sName;
                trg.MaxGrade = 20;

                dbAmoozyarLcl.tblExamsGroups.InsertOnSubmit(trg.Serialize());
                dbAmoozyarLcl.SubmitChanges();
            }
            else
                trg = temp;



            return trg.Serial;
        }

        /// <summary>
        /// بخش مربوط به عناوین امتحانی در مقابل گروه‌های آزمایشی
        /// </summary>
        /// <param name="levelId">سریال پایه تحصیلی</param>
        /// <param name="courseCode">کد حوزه درسی</param>
        /// <param name="examGrouprId">سریال گروه آزمایشی</param>
        /// <param name="maxGrade">بیشینه نمره آزمون</param>
        /// <returns>شماره سریال</returns>
        internal static long ExamSerial(long levelId, string courseCode, long examGrouprId, double maxGrade)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            var courseRegTemp = dbAmoozyarLcl.tblCoursesRegs
                .FirstOrDefault(p => p.tblLevelsRegRef == levelId
                    && p.tblCourse.Code == courseCode);
            // Returns -1 when the course is not registered at this level. An existing exam for
            // this group and course is reused.
            if (courseRegTemp == null)
                return -1;

            var exam = dbAmoozyarLcl.tblExams
                .FirstOrDefault(p => p.tblExamsGroupsRef == examGrouprId
                    && p.tblCoursesRegRef == courseRegTemp.Serial);

            if (exam != null)
                return exam.Serial;

            var trg = new tblExam
            {
                tblCoursesRegRef = courseRegTemp.Serial,
                tblExamsGroupsRef = examGrouprId
            };
            trg.Title = courseRegTemp.tblCourse.Title;
            trg.MaxGrade = maxGrade;
            trg.ExamDate = DateTime.Now;
            trg.Comments = string.Empty;
            trg.DocFilename = string.Empty;
            trg.Duration = 0;
            dbAmoozyarLcl.tblExams.InsertOnSubmit(trg);
            dbAmoozyarLcl.SubmitChanges();
            return trg.Serial;
        }

        /// <summary>
        /// بخش مربوط به ثبت کیفی نمره یک حوزه درسی برای یک دانش آموز
        /// </summary>
        /// <param name="courseCode">کد حوزه درسی</param>
        /// <param name="levelId">سریال پایه تحصیلی</param>
        /// <param name="desExamGroupId">سریال گروه نمره‌های متنی</param>
        /// <param name="nationalNo">کد ملی</param>
        /// <param name="val">مقدار نمره</param>
        /// <param name="updating">به‌روزسانی مقدار نمره ثبت شده</param>
        /// <param name="updateGrade">به‌روزسانی مقدار نمره ثبت شده</param>
        /// <returns></returns>
        internal static short RegisterDescriptiveGrade(string courseCode, long levelId, long desExamGroupId,
           string nationalNo, double val, bool updating, bool updateGrade)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            // The source grade codes are remapped before storage: 0 becomes 1002, 0.01 becomes a
            // real zero, 97 becomes 1000 and 98 becomes 1001. The order matters: 0.01 is turned
            // into 0 only after the 0 check has run, so a real zero is not remapped again to 1002.
            if (val == 0)
                val = 1002;
            if (val == 0.01)
                val = 0;
            if (val == 97)
                val = 1000;
            if (val == 98)
                val = 1001;

            var stdRegInfoTmp = dbAmoozyarLcl.tblStudentsRegInfos
                .FirstOrDefault(p => p.tblLevelsRegRef == levelId &&
                    Convert.ToInt64(p.tblStudentsInfo.NationalNo).ToString() == nationalNo);
            // Return codes: 4 when the student or course is not found, 1 when inserted, 2 when
            // updated, -1 when the grade is already present and left unchanged.
            if (stdRegInfoTmp == null)
                return 4;//not found std local db

            var courseRegTemp = dbAmoozyarLcl.tblCoursesRegs
                .FirstOrDefault(p => p.tblCourse.Code == courseCode &&
                    p.tblLevelsRegRef == levelId);
            if (courseRegTemp == null)
                return 4;// not found course in local db

            return setDescriptiveCourseResult(dbAmoozyarLcl, desExamGroupId, stdRegInfoTmp,
                courseRegTemp, val, updating);
        }

        /// <summary>
        /// بخش مربوط به ثبت اعداد و ارقام کمیتی در پایگاه داده‌های درسترس
        /// </summary>
        /// <param name="courseCode">کد حوزه درسی</param>
        /// <param name="levelId">سریال پایه تحصیلی</param>
        /// <param name="examGroupId">سریال گروه آزمایشی</param>
        /// <param name="examId">سریال آزمون</param>
        /// <param name="nationalNo">کد ملی</param>
        /// <param name="val">مقدار نمره عدد درسی</param>
        /// <param name="updateGrade">به‌روزسانی مقدار نمره ثبت شده</param>
        /// <param name="updating">وضعیت مربوط به به‌روزسانی یا عدم امکان به‌روزسانی</param>
        /// <returns></returns>
        internal static short RegisterGrade(long courseCode, long levelId, long examGroupId, long examId,
           string nationalNo, double val, bool updateGrade, bool updating)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;
            // Same remapping as in RegisterDescriptiveGrade, in the same order: 0 becomes 1002
            // first, then 0.01 becomes 0, so the two are never swapped.
            if (val == 0)
                val = 1002;
            if (val == 0.01)
                val = 0;
            if (val == 97)
                val = 1000;
            if (val == 98)
                val = 1001;

            var stdRegInfoTmp = dbAmoozyarLcl.tblStudentsRegInfos
                .FirstOrDefault(p => p.tblLevelsRegRef == levelId &&
                    Convert.ToInt64(p.tblStudentsInfo.NationalNo).ToString() == nationalNo);
            if (stdRegInfoTmp == null)
                return 4;//not found std local db

            var courseRegTemp = dbAmoozyarLcl.tblCoursesRegs
                .FirstOrDefault(p => p.tblCourse.Code == courseCode.ToString() &&
                    p.tblLevelsRegRef == levelId);
            if (courseRegTemp == null)
                return 4;// not found course in local db


            var result = dbAmoozyarLcl.tblExamsResults
                .FirstOrDefault(p => p.tblExam.tblCoursesRegRef == courseRegTemp.Serial &&
                    p.tblExam.tblExamsGroupsRef == examGroupId &&
                    p.tblStudentsRegInfoRef == stdRegInfoTmp.Serial);
            if (result == null)
            {
                // An examId of 0 means the exam is looked up or created here with a maximum grade
                // of 20.
                if (examId == 0)
                    examId = ExamSerial(levelId, courseCode.ToString(),
                        examGroupId, 20);

                var newResult = new tblExamsResult
                {
                    tblStudentsRegInfoRef = stdRegInfoTmp.Serial,
                    tblExamsRef = examId,
                    Grade = val
                };
                dbAmoozyarLcl.tblExamsResults.InsertOnSubmit(newResult);
                dbAmoozyarLcl.SubmitChanges();

                return 1;//added to database
            }

            // The update happens only when the grade actually differs. The change flags are set so
            // that averages are recomputed.
            if (updateGrade && result.Grade != val)
            {
                result.Grade = val;
                result.IsChanged = true;
                result.IsChangedForCourseAve = true;
                dbAmoozyarLcl.SubmitChanges();
                return 2;//updated
            }

            return -1;
        }

        /// <summary>
        /// بخش مربوط به ثبت کیفی نمرات در درسترس دبیرستان
        /// </summary>
        /// <param name="dbAmoozyarLcl">پایه داده‌ای جاری برنامه درسترس</param>
        /// <param name="desExamGroupID">شماره سریال گروه آزمایشی متنی</param>
        /// <param name="tempStdRegInfo">شماره سریال دانش آموز در حال ثبت نمره</param>
        /// <param name="courseRegTemp">شماره سریال حوزه درسی که ثبت می‌شود</param>
        /// <param name="val">مقدار نمره</param>
        /// <param name="updateGrade">به‌روزسانی مقدار نمره ثبت شده</param>
        /// <returns></returns>
        private static short setDescriptiveCourseResult(AmoozyarDbDataContext dbAmoozyarLcl,
            long desExamGroupID, tblStudentsRegInfo tempStdRegInfo, tblCoursesReg courseRegTemp,
            double val, bool updateGrade)
        {
            var result = dbAmoozyarLcl.tblDescriptiveCoursesResults
                .FirstOrDefault(p => p.tblDescriptiveExamGroupsRef == desExamGroupID
                    && p.tblStudentsRegInfoRef == tempStdRegInfo.Serial
                    && p.tblCoursesRegRef == courseRegTemp.Serial);

            if (result == null)
            {
                var newResult = new tblDescriptiveCoursesResult
                {
                    tblStudentsRegInfoRef = tempStdRegInfo.Serial,
                    tblDescriptiveExamGroupsRef = desExamGroupID,
                    Grade = Convert.ToInt16(val),
                    tblCoursesRegRef = courseRegTemp.Serial,
                    tblDescriptiveCoursesTopicsRef = null
                };
                dbAmoozyarLcl.tblDescriptiveCoursesResults.InsertOnSubmit(newResult);
                dbAmoozyarLcl.SubmitChanges();
                return 1;
            }

            if (updateGrade)
            {
                result.Grade = Convert.ToInt16(val);
                dbAmoozyarLcl.SubmitChanges();
                return 2;
            }

            return -1;
        }
        /// <summary>
        /// بخش تحصیلی مربوط به نمره دانش آموزان 
        /// </summary>
        internal static void ImportTopicScores(string courseCode, long levelID, long desExamGroupID,
            string nationalNo, int danaYear, int danaPeriod, int danaLevelCode, bool updateGrade,
            bool specificScoresImport)
        {
            var dbAmoozyarLcl = Generals.DbGeneral.dbAmoozyar;

            var tempStdRegInfo = dbAmoozyarLcl.tblStudentsRegInfos
                .FirstOrDefault(p => p.tblLevelsRegRef == levelID &&
                    Convert.ToInt64(p.tblStudentsInfo.NationalNo).ToString() == nationalNo);
            if (tempStdRegInfo == null)
            {
                StdNotFound = true;
                return;
            }

            var courseRegTemp = dbAmoozyarLcl.tblCoursesRegs
                .FirstOrDefault(p => p.tblCourse.Code == courseCode
                    && p.tblLevelsRegRef == levelID);
            if (courseRegTemp == null)
            {
                StdNotFound = true;
                return;
            }

            var topicsResults = DanaPManager
                .GetStudentTopicScores(danaYear, danaPeriod, Convert.ToInt32(courseCode),
                    Convert.ToInt64(tempStdRegInfo.tblStudentsInfo.StdNo), danaLevelCode);


            foreach (var item in topicsResults)
            {
                setDescriptiveGradeResult(dbAmoozyarLcl,
                    desExamGroupID, tempStdRegInfo,
                    courseRegTemp, item, updateGrade);
            }
        }

        /// <summary>
        /// ثبت و به‌روزسانی جزئیات ارزشیابی کیفی
        /// </summary>
        /// <param name="dbAmoozyarLcl">مرجع بانک داده‌ای برنامه درسترس دبیرستان</param>
        /// <param name="desExamGroupID">سریال گروه نمره‌های متنی</param>
        /// <param name="tempStdRegInfo">مرجع ثبت دانش آموز برای مبادله نمره</param>
        /// <param name="courseRegTemp">مرجع ثبت حوزه درسی برای مبادله نمره</param>
        /// <param name="item">مرجع ثبت عنوان درسی متنی برای مبادله نمره</param>
        /// <param name="updateGrade">مقدار به‌روزسانی</param>
        private static void setDescriptiveGradeResult(
            AmoozyarDbDataContext dbAmoozyarLcl, long desExamGroupID,
            tblStudentsRegInfo tempStdRegInfo, tblCoursesReg courseRegTemp,
            DanaToAmoozyar2.Dal.TopicScore item, bool updateGrade)
        {
            var tempCourseTopic = dbAmoozyarLcl.tblDescriptiveCoursesTopics
                .FirstOrDefault(p => p.tblCoursersRegRef == courseRegTemp.Serial
                    && p.Code == item.TopicCode);
            // A topic that is not yet registered for the course marks the run as failed and is
            // skipped; the other topics still run.
            if (tempCourseTopic == null)
            {
                //خطا
                StdNotFound = true;
                return;
            }

            var result = dbAmoozyarLcl.tblDescriptiveCoursesResults
                .FirstOrDefault(p => p.tblDescriptiveExamGroupsRef == desExamGroupID
                    && p.tblStudentsRegInfoRef == tempStdRegInfo.Serial
                    && p.tblDescriptiveCoursesTopicsRef == tempCourseTopic.Serial);

            if (result == null)
            {
                var topicres = new tblDescriptiveCoursesResult
                {
                    tblStudentsRegInfoRef = tempStdRegInfo.Serial,
                    tblDescriptiveExamGroupsRef = desExamGroupID,
                    Grade = Convert.ToInt16(item.Val),
                    tblCoursesRegRef = null,
                    tblDescriptiveCoursesTopicsRef = tempCourseTopic.Serial
                };
                dbAmoozyarLcl.tblDescriptiveCoursesResults.InsertOnSubmit(topicres);
                dbAmoozyarLcl.SubmitChanges();

                // Each topic score adds exactly one to Inserted, Updated or Exist. ResetCounters
                // clears them at the start of an import.
                Inserted++;

            }
            else if (updateGrade)
            {
                result.Grade = Convert.ToInt16(item.Val);
                dbAmoozyarLcl.SubmitChanges();

                Updated++;
            }
            else
                Exist++;
        }

        #endregion
    }
}
