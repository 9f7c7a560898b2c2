// Hand-written LINQ to SQL mapping of the Amoozyar 2 database. It holds only the tables, columns
// and associations that this program uses. Every table's primary key is Serial (bigint identity).
// Associations are single references (EntityRef); no EntitySet is mapped.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DanaToAmoozyar2.Dal
{
    public partial class AmoozyarDbDataContext : DataContext
    {
        /// <summary>
        /// The string goes to the LINQ to SQL base class, which accepts a connection string or a
        /// database file path. The context keeps track of every entity it loads or queues for
        /// insert until SubmitChanges writes them.
        /// </summary>
        public AmoozyarDbDataContext(string connection) : base(connection) { }

        /// <summary>
        /// Each table property calls GetTable, so a query built on it runs only when enumerated.
        /// Rows queued with InsertOnSubmit are written on the next SubmitChanges of this same
        /// context instance.
        /// </summary>
        public Table<tblYear> tblYears { get { return GetTable<tblYear>(); } }
        public Table<tblGrade> tblGrades { get { return GetTable<tblGrade>(); } }
        public Table<tblGradesReg> tblGradesRegs { get { return GetTable<tblGradesReg>(); } }
        public Table<tblLevel> tblLevels { get { return GetTable<tblLevel>(); } }
        public Table<tblLevelsReg> tblLevelsRegs { get { return GetTable<tblLevelsReg>(); } }
        public Table<tblClass> tblClasses { get { return GetTable<tblClass>(); } }
        public Table<tblCoursesType> tblCoursesTypes { get { return GetTable<tblCoursesType>(); } }
        public Table<tblCourse> tblCourses { get { return GetTable<tblCourse>(); } }
        public Table<tblCoursesReg> tblCoursesRegs { get { return GetTable<tblCoursesReg>(); } }
        public Table<tblDisciplinesCourse> tblDisciplinesCourses { get { return GetTable<tblDisciplinesCourse>(); } }
        public Table<tblDescriptiveCoursesTopic> tblDescriptiveCoursesTopics { get { return GetTable<tblDescriptiveCoursesTopic>(); } }
        public Table<tblExamsGroup> tblExamsGroups { get { return GetTable<tblExamsGroup>(); } }
        public Table<tblExam> tblExams { get { return GetTable<tblExam>(); } }
        public Table<tblExamsResult> tblExamsResults { get { return GetTable<tblExamsResult>(); } }
        public Table<tblDescriptiveExamGroup> tblDescriptiveExamGroups { get { return GetTable<tblDescriptiveExamGroup>(); } }
        public Table<tblDescriptiveCoursesResult> tblDescriptiveCoursesResults { get { return GetTable<tblDescriptiveCoursesResult>(); } }
        public Table<tblPersonal> tblPersonals { get { return GetTable<tblPersonal>(); } }
        public Table<tblPersonalsReg> tblPersonalsRegs { get { return GetTable<tblPersonalsReg>(); } }
        public Table<tblPersonalsPost> tblPersonalsPosts { get { return GetTable<tblPersonalsPost>(); } }
        public Table<tblDescriptiveTeacherToClass> tblDescriptiveTeacherToClasses { get { return GetTable<tblDescriptiveTeacherToClass>(); } }
        public Table<tblStudentsInfo> tblStudentsInfos { get { return GetTable<tblStudentsInfo>(); } }
        public Table<tblStudentsRegInfo> tblStudentsRegInfos { get { return GetTable<tblStudentsRegInfo>(); } }
        public Table<tblStudentsFatherInfo> tblStudentsFatherInfos { get { return GetTable<tblStudentsFatherInfo>(); } }
        public Table<tblStudentsMotherInfo> tblStudentsMotherInfos { get { return GetTable<tblStudentsMotherInfo>(); } }
    }

    // No association properties here: AmoozyarManager.GetTblYears turns the properties into
    // DataTable columns.
    [Table(Name = "dbo.tblYears")]
    public class tblYear
    {
        /// <summary>
        /// A new row holds 0 here until SubmitChanges inserts it; AutoSync then reads the generated
        /// identity back, so 0 becomes, say, 12. Rows whose plain ...Ref column must hold 12 can be
        /// filled only after that submit.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// Non-nullable long: an insert that leaves it unset writes 0, and a NULL read from the
        /// database cannot be assigned to it when the row is materialized.
        /// </summary>
        [Column] public long tblPeriodsRef { get; set; }
        /// <summary>
        /// LowerDate and UpperDate are non-nullable DateTime, so if they are not set an insert
        /// sends DateTime.MinValue.
        /// </summary>
        [Column] public DateTime LowerDate { get; set; }
        [Column] public DateTime UpperDate { get; set; }
    }

    /// <summary>
    /// A [Column] without a Name maps to the column named like the property, so renaming any
    /// property here changes which database column is read and written.
    /// </summary>
    [Table(Name = "dbo.tblGrades")]
    public class tblGrade
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        [Column] public long DisplayOrder { get; set; }
    }

    [Table(Name = "dbo.tblGradesReg")]
    public class tblGradesReg
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// Both keys are plain Serial values. For example, tblYearsRef = 3 and tblGradesRef = 7
        /// link tblYears row 3 with tblGrades row 7.
        /// </summary>
        [Column] public long tblYearsRef { get; set; }
        [Column] public long tblGradesRef { get; set; }

        /// <summary>
        /// Backing store that LINQ to SQL fills with the tblGrades row whose Serial equals
        /// tblGradesRef, loaded on first access when deferred loading is on.
        /// </summary>
        private EntityRef<tblGrade> _tblGrade;
        /// <summary>
        /// IsForeignKey puts the key on this row. The setter below only swaps the referenced entity
        /// and does not itself change tblGradesRef on the object.
        /// </summary>
        [Association(Storage = "_tblGrade", ThisKey = "tblGradesRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblGrade tblGrade { get { return _tblGrade.Entity; } set { _tblGrade.Entity = value; } }
    }

    [Table(Name = "dbo.tblLevels")]
    public class tblLevel
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// No association is mapped for this key, so a level's grade has to be found by querying
        /// tblGrades on this value.
        /// </summary>
        [Column] public long tblGradesRef { get; set; }
        [Column] public long DisplayOrder { get; set; }
    }

    [Table(Name = "dbo.tblLevelsReg")]
    public class tblLevelsReg
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblYearsRef { get; set; }
        [Column] public long tblLevelsRef { get; set; }

        private EntityRef<tblLevel> _tblLevel;
        /// <summary>
        /// Same pattern as tblGradesReg: the property resolves tblLevelsRef to the tblLevels row
        /// with that Serial.
        /// </summary>
        [Association(Storage = "_tblLevel", ThisKey = "tblLevelsRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblLevel tblLevel { get { return _tblLevel.Entity; } set { _tblLevel.Entity = value; } }
    }

    [Table(Name = "dbo.tblClasses")]
    public class tblClass
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Code { get; set; }
        [Column] public long DisplayOrder { get; set; }
        /// <summary>
        /// A class points to a tblLevelsReg row, not to a level directly, so it reaches its year
        /// through that row's tblYearsRef.
        /// </summary>
        [Column] public long tblLevelsRegRef { get; set; }
    }

    [Table(Name = "dbo.tblCoursesType")]
    public class tblCoursesType
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        [Column] public long tblGradesRef { get; set; }
        /// <summary>
        /// Nullable, so a course type can exist without a level while it always carries a grade.
        /// </summary>
        [Column] public long? tblLevelsRef { get; set; }
    }

    [Table(Name = "dbo.tblCourses")]
    public class tblCourse
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// Units is a double, so fractional unit values are kept as they are.
        /// </summary>
        [Column] public double Units { get; set; }
        /// <summary>
        /// Nullable, so a course can be stored without a course type, unlike its required
        /// tblLevelsRef.
        /// </summary>
        [Column] public long? tblCoursesTypeRef { get; set; }
        [Column] public long tblLevelsRef { get; set; }
    }

    [Table(Name = "dbo.tblCoursesReg")]
    public class tblCoursesReg
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// Places one course in one tblLevelsReg row, which is a level within a given year.
        /// </summary>
        [Column] public long tblCoursesRef { get; set; }
        [Column] public long tblLevelsRegRef { get; set; }
        [Column] public long DisplayOrder { get; set; }
        /// <summary>
        /// Both dates are nullable and have no default in this mapping, so they stay NULL unless
        /// set before the insert.
        /// </summary>
        [Column] public DateTime? CreationDate { get; set; }
        [Column] public DateTime? LastEditDate { get; set; }

        private EntityRef<tblCourse> _tblCourse;
        [Association(Storage = "_tblCourse", ThisKey = "tblCoursesRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblCourse tblCourse { get { return _tblCourse.Entity; } set { _tblCourse.Entity = value; } }
    }

    [Table(Name = "dbo.tblDisciplinesCourses")]
    public class tblDisciplinesCourse
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// Rows carry nothing but the Serial of a tblCourses row.
        /// </summary>
        [Column] public long tblCoursesRef { get; set; }
    }

    // Code must have the same type as TopicCode in the Primary Dana CourseTopic and TopicScore.
    [Table(Name = "dbo.tblDescriptiveCoursesTopics")]
    public class tblDescriptiveCoursesTopic
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// Unlike Serial, this value is written by the program and is not generated by the
        /// database.
        /// </summary>
        [Column] public int Code { get; set; }
        [Column] public string Title { get; set; }
        [Column] public long DisplayOrder { get; set; }
        /// <summary>
        /// The property keeps the column's spelling tblCoursersRegRef. The association below names
        /// it in ThisKey, so both must change together.
        /// </summary>
        [Column] public long tblCoursersRegRef { get; set; }

        private EntityRef<tblCoursesReg> _tblCoursesReg;
        /// <summary>
        /// Resolves tblCoursersRegRef to the tblCoursesReg row with that Serial, from which
        /// tblCourse leads on to the course.
        /// </summary>
        [Association(Storage = "_tblCoursesReg", ThisKey = "tblCoursersRegRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblCoursesReg tblCoursesReg { get { return _tblCoursesReg.Entity; } set { _tblCoursesReg.Entity = value; } }
    }

    [Table(Name = "dbo.tblExamsGroups")]
    public class tblExamsGroup
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        [Column] public long tblLevelsRegRef { get; set; }
        /// <summary>
        /// MaxGrade is a double here and on each exam, so the group and its exams can carry
        /// different maxima.
        /// </summary>
        [Column] public double MaxGrade { get; set; }
    }

    [Table(Name = "dbo.tblExams")]
    public class tblExam
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblExamsGroupsRef { get; set; }
        [Column] public long tblCoursesRegRef { get; set; }
        [Column] public string Title { get; set; }
        [Column] public double MaxGrade { get; set; }
        /// <summary>
        /// ExamDate is a non-nullable DateTime, so an exam inserted without it gets
        /// DateTime.MinValue.
        /// </summary>
        [Column] public DateTime ExamDate { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public string DocFilename { get; set; }
        /// <summary>
        /// Duration defaults to 0 when it is not set.
        /// </summary>
        [Column] public int Duration { get; set; }

        private EntityRef<tblCoursesReg> _tblCoursesReg;
        /// <summary>
        /// Links an exam to its course registration. With tblCoursesReg.tblCourse, this gives the
        /// path exam → registration → course.
        /// </summary>
        [Association(Storage = "_tblCoursesReg", ThisKey = "tblCoursesRegRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblCoursesReg tblCoursesReg { get { return _tblCoursesReg.Entity; } set { _tblCoursesReg.Entity = value; } }
    }

    [Table(Name = "dbo.tblExamsResults")]
    public class tblExamsResult
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblExamsRef { get; set; }
        /// <summary>
        /// Holds the Serial of a tblStudentsRegInfo row, so a result belongs to one student's
        /// registration in a year and not to the student record itself.
        /// </summary>
        [Column] public long tblStudentsRegInfoRef { get; set; }
        [Column] public double Grade { get; set; }
        /// <summary>
        /// Both flags are non-nullable bools, so a new result row inserts false for each unless it
        /// is set.
        /// </summary>
        [Column] public bool IsChanged { get; set; }
        [Column] public bool IsChangedForCourseAve { get; set; }

        private EntityRef<tblExam> _tblExam;
        /// <summary>
        /// From a result, tblExam.tblCoursesReg.tblCourse walks three associations, each loaded on
        /// first access unless it is already in memory.
        /// </summary>
        [Association(Storage = "_tblExam", ThisKey = "tblExamsRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblExam tblExam { get { return _tblExam.Entity; } set { _tblExam.Entity = value; } }
    }

    [Table(Name = "dbo.tblDescriptiveExamGroups")]
    public class tblDescriptiveExamGroup
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// Groups are keyed by tblLevelsRegRef, like tblExamsGroup, so each level of each year has
        /// its own descriptive groups.
        /// </summary>
        [Column] public long tblLevelsRegRef { get; set; }
        [Column] public long DisplayOrder { get; set; }
    }

    // A course-level result has tblCoursesRegRef set; a topic-level result has
    // tblDescriptiveCoursesTopicsRef set.
    [Table(Name = "dbo.tblDescriptiveCoursesResults")]
    public class tblDescriptiveCoursesResult
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblStudentsRegInfoRef { get; set; }
        [Column] public long tblDescriptiveExamGroupsRef { get; set; }
        /// <summary>
        /// Both are nullable; whichever one is left unset is sent as NULL on insert.
        /// </summary>
        [Column] public long? tblCoursesRegRef { get; set; }
        [Column] public long? tblDescriptiveCoursesTopicsRef { get; set; }
        /// <summary>
        /// Grade is a short here, unlike the double grade of tblExamsResult, so it holds whole
        /// numbers from -32768 to 32767.
        /// </summary>
        [Column] public short Grade { get; set; }
    }

    [Table(Name = "dbo.tblPersonals")]
    public class tblPersonal
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string PersonalCode { get; set; }
        [Column] public string FName { get; set; }
        [Column] public string LName { get; set; }
        [Column] public string FatherName { get; set; }
        /// <summary>
        /// Sex is a non-nullable bool, so false is written when it is not set.
        /// </summary>
        [Column] public bool Sex { get; set; }
        [Column] public DateTime BirthDate { get; set; }
        [Column] public string BirthPlace { get; set; }
        [Column] public string IDCardNo { get; set; }
        [Column] public string IDCardEmissionPlace { get; set; }
        [Column] public string NationalCode { get; set; }
        [Column] public string Tel01 { get; set; }
        [Column] public string Tel02 { get; set; }
        [Column] public string CellPhone { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string HomeAddress { get; set; }
        [Column] public string WorkPlace { get; set; }
        [Column] public string WorkTel { get; set; }
        [Column] public string PhotoFileName { get; set; }
        [Column] public string Username { get; set; }
        [Column] public string AccountNo { get; set; }
        [Column] public string BankBranchNo { get; set; }
        [Column] public string BankName { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public string DriverLicenseNo { get; set; }
        [Column] public string GlobalCode { get; set; }
        [Column] public string InsuranceNo { get; set; }
        [Column] public string RejectComment { get; set; }
        /// <summary>
        /// BloodType is stored as an int code; an unset value writes 0.
        /// </summary>
        [Column] public int BloodType { get; set; }
        /// <summary>
        /// Both refs are non-nullable longs, so an insert writes 0 for either one left unset.
        /// </summary>
        [Column] public long tblReligionsRef { get; set; }
        [Column] public long tblHouseStatesRef { get; set; }
    }

    [Table(Name = "dbo.tblPersonalsReg")]
    public class tblPersonalsReg
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblPersonalsRef { get; set; }
        /// <summary>
        /// The year is nullable here, unlike in tblGradesReg and tblLevelsReg, so a person's
        /// registration can exist without one.
        /// </summary>
        [Column] public long? tblYearsRef { get; set; }
        [Column] public long tblPersonalsCoTypeRef { get; set; }
        [Column] public DateTime? RegDate { get; set; }
        [Column] public DateTime? EndRegDate { get; set; }

        private EntityRef<tblPersonal> _tblPersonal;
        /// <summary>
        /// Resolves tblPersonalsRef to the tblPersonals row with that Serial.
        /// </summary>
        [Association(Storage = "_tblPersonal", ThisKey = "tblPersonalsRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblPersonal tblPersonal { get { return _tblPersonal.Entity; } set { _tblPersonal.Entity = value; } }
    }

    [Table(Name = "dbo.tblPersonalsPosts")]
    public class tblPersonalsPost
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// A post hangs off a person's registration (tblPersonalsReg), not off tblPersonals
        /// directly.
        /// </summary>
        [Column] public long tblPersonalsRegRef { get; set; }
        [Column] public long tblPersonalsPostTitlesRef { get; set; }
        [Column] public int WorkingHours { get; set; }
        [Column] public long DisplayOrder { get; set; }
    }

    [Table(Name = "dbo.tblDescriptiveTeacherToClasses")]
    public class tblDescriptiveTeacherToClass
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// Each row links one class to one person's registration; the two associations below let a
        /// query reach both ends.
        /// </summary>
        [Column] public long tblClassesRef { get; set; }
        [Column] public long tblPersonalsRegRef { get; set; }

        private EntityRef<tblClass> _tblClass;
        [Association(Storage = "_tblClass", ThisKey = "tblClassesRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblClass tblClass { get { return _tblClass.Entity; } set { _tblClass.Entity = value; } }

        private EntityRef<tblPersonalsReg> _tblPersonalsReg;
        /// <summary>
        /// Through this property and then tblPersonalsReg.tblPersonal, a link row reaches the
        /// tblPersonals record in two loads.
        /// </summary>
        [Association(Storage = "_tblPersonalsReg", ThisKey = "tblPersonalsRegRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblPersonalsReg tblPersonalsReg { get { return _tblPersonalsReg.Entity; } set { _tblPersonalsReg.Entity = value; } }
    }

    [Table(Name = "dbo.tblStudentsInfo")]
    public class tblStudentsInfo
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public string StdNo { get; set; }
        [Column] public string NationalNo { get; set; }
        [Column] public string FName { get; set; }
        [Column] public string LName { get; set; }
        [Column] public string EngFName { get; set; }
        [Column] public string EngLName { get; set; }
        /// <summary>
        /// BirthDate is a non-nullable DateTime; if unset, it is written as DateTime.MinValue.
        /// </summary>
        [Column] public DateTime BirthDate { get; set; }
        [Column] public string BirthPlace { get; set; }
        [Column] public string IDCardNo { get; set; }
        [Column] public string IDCardPlace { get; set; }
        [Column] public string IDCardSerial1 { get; set; }
        [Column] public string IDCardSerial2 { get; set; }
        [Column] public string IDCardSerial3 { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string Tel01 { get; set; }
        [Column] public string Tel02 { get; set; }
        [Column] public string CellPhone { get; set; }
        [Column] public string EmailAddr { get; set; }
        [Column] public string PhotoFileName { get; set; }
        /// <summary>
        /// IsLeftHand is a non-nullable bool, so false is written when it is not set.
        /// </summary>
        [Column] public bool IsLeftHand { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public string ExtraField1 { get; set; }
        [Column] public string ExtraField2 { get; set; }
        [Column] public string ExtraField3 { get; set; }
        [Column] public string PersonalFeatures { get; set; }
        [Column] public string MedicalHistory { get; set; }
        [Column] public long tblNationalitiesRef { get; set; }
        [Column] public long tblReligionsRef { get; set; }
    }

    [Table(Name = "dbo.tblStudentsRegInfo")]
    public class tblStudentsRegInfo
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblStudentsInfoRef { get; set; }
        /// <summary>
        /// A registration ties one tblStudentsInfo row to one tblLevelsReg row and one tblClasses
        /// row, all by Serial.
        /// </summary>
        [Column] public long tblLevelsRegRef { get; set; }
        [Column] public long tblClassesRef { get; set; }

        private EntityRef<tblStudentsInfo> _tblStudentsInfo;
        /// <summary>
        /// Resolves tblStudentsInfoRef to the student's personal record.
        /// </summary>
        [Association(Storage = "_tblStudentsInfo", ThisKey = "tblStudentsInfoRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblStudentsInfo tblStudentsInfo { get { return _tblStudentsInfo.Entity; } set { _tblStudentsInfo.Entity = value; } }
    }

    [Table(Name = "dbo.tblStudentsFatherInfo")]
    public class tblStudentsFatherInfo
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        /// <summary>
        /// The student class maps no link back to this row, so father rows are found by querying on
        /// tblStudentsInfoRef.
        /// </summary>
        [Column] public long tblStudentsInfoRef { get; set; }
        [Column] public string FName { get; set; }
        [Column] public string Job { get; set; }
        [Column] public string CellPhone { get; set; }

        private EntityRef<tblStudentsInfo> _tblStudentsInfo;
        [Association(Storage = "_tblStudentsInfo", ThisKey = "tblStudentsInfoRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblStudentsInfo tblStudentsInfo { get { return _tblStudentsInfo.Entity; } set { _tblStudentsInfo.Entity = value; } }
    }

    [Table(Name = "dbo.tblStudentsMotherInfo")]
    public class tblStudentsMotherInfo
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)] public long Serial { get; set; }
        [Column] public long tblStudentsInfoRef { get; set; }
        /// <summary>
        /// Unlike the father row, the mother row maps no FName column.
        /// </summary>
        [Column] public string Job { get; set; }
        [Column] public string CellPhone { get; set; }

        private EntityRef<tblStudentsInfo> _tblStudentsInfo;
        [Association(Storage = "_tblStudentsInfo", ThisKey = "tblStudentsInfoRef", OtherKey = "Serial", IsForeignKey = true)]
        public tblStudentsInfo tblStudentsInfo { get { return _tblStudentsInfo.Entity; } set { _tblStudentsInfo.Entity = value; } }
    }
}
