// Hand-written LINQ to SQL mapping of the high-school Dana database, with only the tables,
// columns and associations that the program uses.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DanaToAmoozyar2.DalHigh
{
    public partial class HighDanaDbDataContext : DataContext
    {
        /// <summary>
        /// The string is a connection string or a database file path for the high-school database.
        /// </summary>
        public HighDanaDbDataContext(string connection) : base(connection) { }

        /// <summary>
        /// Time, CourseGroup, MajorCourse, ClassRoom and CourseScore map no primary key, so they
        /// can be queried but not written. History has a composite key and is writable.
        /// </summary>
        public Table<Time> Times { get { return GetTable<Time>(); } }
        public Table<Teacher> Teachers { get { return GetTable<Teacher>(); } }
        public Table<CourseGroup> CourseGroups { get { return GetTable<CourseGroup>(); } }
        public Table<History> Histories { get { return GetTable<History>(); } }
        public Table<Major> Majors { get { return GetTable<Major>(); } }
        public Table<Course> Courses { get { return GetTable<Course>(); } }
        public Table<MajorCourse> MajorCourses { get { return GetTable<MajorCourse>(); } }
        public Table<ClassRoom> ClassRooms { get { return GetTable<ClassRoom>(); } }
        public Table<CourseScore> CourseScores { get { return GetTable<CourseScore>(); } }
        public Table<Student> Students { get { return GetTable<Student>(); } }
        public Table<EnumExamModelType> EnumExamModelTypes { get { return GetTable<EnumExamModelType>(); } }
    }

    [Table(Name = "dbo.Time")]
    public partial class Time
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        /// <summary>
        /// The property keeps the column spelling Discription, because the mapping uses the
        /// property name as the column name.
        /// </summary>
        [Column] public string Discription { get; set; }
    }

    [Table(Name = "dbo.Teacher")]
    public partial class Teacher
    {
        /// <summary>
        /// TeacherCode is an int here, matching CourseGroup.TeacherCode (int?), but not the
        /// guidance mapping, where it is a long.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int TeacherCode { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public int? Sex { get; set; }
        [Column] public int? BirthDate { get; set; }
        [Column] public long? IdentificationCode { get; set; }
        [Column] public long? IDno { get; set; }
    }

    [Table(Name = "dbo.CourseGroup")]
    public partial class CourseGroup
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public int? TeacherCode { get; set; }
        [Column] public int CourseCode { get; set; }
        [Column] public long SchoolCode { get; set; }
        /// <summary>
        /// GroupCode is a double? both here and in CourseScore, so a join on it compares
        /// floating-point values.
        /// </summary>
        [Column] public double? GroupCode { get; set; }
    }

    [Table(Name = "dbo.History")]
    public partial class History
    {
        /// <summary>
        /// Timeyear, TimeDore and StudentCode together form the key, so all three identify a row.
        /// Note the lowercase y, unlike TimeYear in the other tables.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int Timeyear { get; set; }
        [Column(IsPrimaryKey = true)] public int TimeDore { get; set; }
        [Column] public int Grade { get; set; }
        [Column] public int? MajorCode { get; set; }
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        [Column] public int? SchoolCode { get; set; }

        private EntityRef<Student> _Student;
        /// <summary>
        /// IsForeignKey true puts StudentCode on the History row, which loads the Student with the
        /// same StudentCode.
        /// </summary>
        [Association(Name = "Student_History", Storage = "_Student", ThisKey = "StudentCode", OtherKey = "StudentCode", IsForeignKey = true)]
        public Student Student { get { return _Student.Entity; } set { _Student.Entity = value; } }
    }

    [Table(Name = "dbo.Major")]
    public partial class Major
    {
        [Column(IsPrimaryKey = true)] public int MajorCode { get; set; }
        [Column] public string Name { get; set; }
    }

    [Table(Name = "dbo.Course")]
    public partial class Course
    {
        [Column(IsPrimaryKey = true)] public int CourseCode { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Units is nullable, so a course can have no unit value.
        /// </summary>
        [Column] public double? Units { get; set; }
    }

    [Table(Name = "dbo.MajorCourse")]
    public partial class MajorCourse
    {
        /// <summary>
        /// With no key mapped, a row is just a course-grade-major combination to be filtered in
        /// queries.
        /// </summary>
        [Column] public int CourseCode { get; set; }
        [Column] public int Grade { get; set; }
        [Column] public int MajorCode { get; set; }
    }

    [Table(Name = "dbo.ClassRoom")]
    public partial class ClassRoom
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public int Grade { get; set; }
        [Column] public int MajorCode { get; set; }
        /// <summary>
        /// The property name matches the column Name_, since no Name is given.
        /// </summary>
        [Column] public string Name_ { get; set; }
        [Column] public int ClassRoomCode { get; set; }
    }

    [Table(Name = "dbo.CourseScore")]
    public partial class CourseScore
    {
        [Column] public long StudentCode { get; set; }
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public double? GroupCode { get; set; }
        [Column] public int CourseCode { get; set; }
        [Column] public double? Score1 { get; set; }
        [Column] public double? Score2 { get; set; }
        [Column] public double? Score3 { get; set; }
        [Column] public double? Score4 { get; set; }
        [Column] public double? Score5 { get; set; }
    }

    [Table(Name = "dbo.Student")]
    public partial class Student
    {
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        [Column] public long? NationalCode { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public int? BirthDate { get; set; }
        [Column] public string BirthPlace { get; set; }
        [Column] public string IDno { get; set; }
        [Column] public string IssuePlace { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string Telephone { get; set; }

        private EntityRef<StudentInfo> _StudentInfos;
        /// <summary>
        /// Despite the plural name, this holds at most one StudentInfo (IsUnique). It is null when
        /// no row has this StudentCode.
        /// </summary>
        [Association(Name = "Student_StudentInfo", Storage = "_StudentInfos", ThisKey = "StudentCode", OtherKey = "StudentCode", IsUnique = true, IsForeignKey = false)]
        public StudentInfo StudentInfos { get { return _StudentInfos.Entity; } set { _StudentInfos.Entity = value; } }

        private EntityRef<StudentPhoto> _StudentPhoto;
        /// <summary>
        /// This is another one-to-one association keyed on the photo row's StudentCode; it is null
        /// when the student has no photo row.
        /// </summary>
        [Association(Name = "Student_StudentPhoto", Storage = "_StudentPhoto", ThisKey = "StudentCode", OtherKey = "StudentCode", IsUnique = true, IsForeignKey = false)]
        public StudentPhoto StudentPhoto { get { return _StudentPhoto.Entity; } set { _StudentPhoto.Entity = value; } }
    }

    [Table(Name = "dbo.StudentInfo")]
    public partial class StudentInfo
    {
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        [Column] public long? Mobile { get; set; }
        [Column] public string EmailAddress { get; set; }
        [Column] public bool? LeftHand { get; set; }
        [Column] public int? FatherJob { get; set; }
        [Column] public int? MotherJob { get; set; }
    }

    [Table(Name = "dbo.StudentPhoto")]
    public partial class StudentPhoto
    {
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        /// <summary>
        /// C# forbids a member named like its enclosing type, so the property is StudentPhoto1 and
        /// Name maps it to the StudentPhoto column.
        /// </summary>
        [Column(Name = "StudentPhoto")] public Binary StudentPhoto1 { get; set; }
    }

    [Table(Name = "dbo.EnumExamModelType")]
    public partial class EnumExamModelType
    {
        /// <summary>
        /// A lookup table from an int Code to its Description text.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int Code { get; set; }
        [Column] public string Description { get; set; }
    }
}
