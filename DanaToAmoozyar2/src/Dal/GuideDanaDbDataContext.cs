// Hand-written LINQ to SQL mapping of the guidance-school Dana database, with only the tables,
// columns and associations that the program uses.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DanaToAmoozyar2.DalGuide
{
    public partial class GuideDanaDbDataContext : DataContext
    {
        /// <summary>
        /// Same as the other contexts: the string is a connection string or a database file path,
        /// and changes are tracked per context instance.
        /// </summary>
        public GuideDanaDbDataContext(string connection) : base(connection) { }

        /// <summary>
        /// Time, History, ClassGroup, CourseGroup and CourseScore map no IsPrimaryKey member, so
        /// LINQ to SQL can query them but rejects inserts, updates and deletes on them.
        /// </summary>
        public Table<Time> Times { get { return GetTable<Time>(); } }
        public Table<History> Histories { get { return GetTable<History>(); } }
        public Table<Student> Students { get { return GetTable<Student>(); } }
        public Table<ClassGroup> ClassGroups { get { return GetTable<ClassGroup>(); } }
        public Table<Course> Courses { get { return GetTable<Course>(); } }
        public Table<CourseGroup> CourseGroups { get { return GetTable<CourseGroup>(); } }
        public Table<Teacher> Teachers { get { return GetTable<Teacher>(); } }
        public Table<CourseScore> CourseScores { get { return GetTable<CourseScore>(); } }
    }

    [Table(Name = "dbo.Time")]
    public partial class Time
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public string Description { get; set; }
    }

    [Table(Name = "dbo.History")]
    public partial class History
    {
        [Column] public long StudentCode { get; set; }
        /// <summary>
        /// There is no TimeDore column here, unlike the high-school History, so a row is matched on
        /// StudentCode and TimeYear alone.
        /// </summary>
        [Column] public int TimeYear { get; set; }
        [Column] public int Grade { get; set; }
        [Column] public int ClassCode { get; set; }
        [Column] public int? SchoolCode { get; set; }
    }

    [Table(Name = "dbo.Student")]
    public partial class Student
    {
        /// <summary>
        /// This is the key that History, CourseScore and StudentInfo match on. StudentInfo has no
        /// table property and is reached through the association below.
        /// </summary>
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        /// <summary>
        /// It is held as a number, so ToString gives no leading zeros.
        /// </summary>
        [Column] public long? NationalCode { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string FatherName { get; set; }
        /// <summary>
        /// BirthDate is an integer, not a DateTime, so it needs converting before it fits a
        /// DateTime column.
        /// </summary>
        [Column] public int? BirthDate { get; set; }
        [Column] public string BirthPlace { get; set; }
        [Column] public string IDno { get; set; }
        [Column] public string IssuePlace { get; set; }

        private EntityRef<StudentInfo> _StudentInfo;
        /// <summary>
        /// IsForeignKey false with IsUnique true means the key sits on the StudentInfo row, one per
        /// student. The property is null when no StudentInfo row has this StudentCode.
        /// </summary>
        [Association(Name = "Student_StudentInfo", Storage = "_StudentInfo", ThisKey = "StudentCode", OtherKey = "StudentCode", IsUnique = true, IsForeignKey = false)]
        public StudentInfo StudentInfo { get { return _StudentInfo.Entity; } set { _StudentInfo.Entity = value; } }
    }

    [Table(Name = "dbo.StudentInfo")]
    public partial class StudentInfo
    {
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        [Column] public long? Mobile { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string EmailAddress { get; set; }
        [Column] public string HomeTelephone { get; set; }
        [Column] public bool? LeftHand { get; set; }
        /// <summary>
        /// Binary wraps the image bytes, and ToArray returns them; the property is null when the
        /// column is NULL.
        /// </summary>
        [Column] public Binary StudentPhoto { get; set; }
        /// <summary>
        /// The jobs are int codes, while the phones are strings.
        /// </summary>
        [Column] public int? FatherJob { get; set; }
        [Column] public int? MotherJob { get; set; }
        [Column] public string FatherPhone { get; set; }
        [Column] public string MotherPhone { get; set; }
    }

    [Table(Name = "dbo.ClassGroup")]
    public partial class ClassGroup
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int Grade { get; set; }
        /// <summary>
        /// TimeYear, Grade and ClassCode together identify a class. History carries the same three
        /// values, so a student's ClassName is found by matching all three.
        /// </summary>
        [Column] public int ClassCode { get; set; }
        [Column] public string ClassName { get; set; }
    }

    [Table(Name = "dbo.Course")]
    public partial class Course
    {
        [Column(IsPrimaryKey = true)] public int CourseCode { get; set; }
        [Column] public string CourseName { get; set; }
    }

    [Table(Name = "dbo.CourseGroup")]
    public partial class CourseGroup
    {
        [Column] public int CourseCode { get; set; }
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public int Grade { get; set; }
        [Column] public int? SchoolCode { get; set; }
        /// <summary>
        /// This is a long, like Teacher.TeacherCode here; the high-school mapping uses int for
        /// both.
        /// </summary>
        [Column] public long? TeacherCode { get; set; }
    }

    /// <summary>A student's scores in a course of a year, one per exam group (as in the high-school database).</summary>
    [Table(Name = "dbo.CourseScore")]
    public partial class CourseScore
    {
        [Column] public long StudentCode { get; set; }
        [Column] public int TimeYear { get; set; }
        [Column] public int CourseCode { get; set; }
        /// <summary>
        /// Each score is nullable, so a missing score reads as null rather than 0.
        /// </summary>
        [Column] public double? Score1 { get; set; }
        [Column] public double? Score2 { get; set; }
        [Column] public double? Score3 { get; set; }
        [Column] public double? Score4 { get; set; }
        [Column] public double? Score5 { get; set; }
    }

    [Table(Name = "dbo.Teacher")]
    public partial class Teacher
    {
        [Column(IsPrimaryKey = true)] public long TeacherCode { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public int? Gender { get; set; }
        /// <summary>
        /// BirthDate is an integer, as in Student.
        /// </summary>
        [Column] public int? BirthDate { get; set; }
        [Column] public long? IDNo { get; set; }
        [Column] public long? NationalCode { get; set; }
        [Column] public string IssuPlace { get; set; }
        [Column] public string HomePhone { get; set; }
        [Column] public string MobilePhone { get; set; }
    }
}
