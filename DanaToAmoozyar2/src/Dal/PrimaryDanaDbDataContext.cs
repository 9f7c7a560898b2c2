// Hand-written LINQ to SQL mapping of the primary-school Dana database, with only the tables,
// columns and associations that the program uses. TopicScore lives in DanaToAmoozyar2.Dal,
// where DanaPManager and TransferManagerDabestan name it; the rest is in DanaToAmoozyar2u.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DanaToAmoozyar2u
{
    public partial class PrimaryDanaDbDataContext : DataContext
    {
        /// <summary>
        /// The string is handed to DataContext, which takes either a connection string or the path
        /// of a database file; the connection is opened only when a query runs.
        /// </summary>
        public PrimaryDanaDbDataContext(string connection) : base(connection) { }

        /// <summary>
        /// Each property returns the context's table of that entity type; a query on it runs on the
        /// server only when it is enumerated, so filters written on it become SQL.
        /// </summary>
        public Table<Time> Times { get { return GetTable<Time>(); } }
        public Table<ClassGroup> ClassGroups { get { return GetTable<ClassGroup>(); } }
        public Table<Major> Majors { get { return GetTable<Major>(); } }
        public Table<History> Histories { get { return GetTable<History>(); } }
        public Table<Student> Students { get { return GetTable<Student>(); } }
        public Table<Teacher> Teachers { get { return GetTable<Teacher>(); } }
        public Table<Course> Courses { get { return GetTable<Course>(); } }
        public Table<CourseTopic> CourseTopics { get { return GetTable<CourseTopic>(); } }
        /// <summary>
        /// TopicScore is mapped in DanaToAmoozyar2.Dal, so its type is named in full here; its
        /// mapping is read from its attributes like the others.
        /// </summary>
        public Table<DanaToAmoozyar2.Dal.TopicScore> TopicScores { get { return GetTable<DanaToAmoozyar2.Dal.TopicScore>(); } }
    }

    [Table(Name = "dbo.Time")]
    public partial class Time
    {
        /// <summary>
        /// Time has no primary-key column, so LINQ to SQL can read its rows but SubmitChanges
        /// cannot insert, update or delete them; the same holds for ClassGroup, CourseTopic and
        /// TopicScore. A Column with no Name maps to the column named like the property.
        /// </summary>
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public string Description { get; set; }
    }

    [Table(Name = "dbo.ClassGroup")]
    public partial class ClassGroup
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        /// <summary>
        /// Nullable columns are mapped to nullable properties; a NULL in a column mapped to a plain
        /// int, such as MajorCode, makes reading the row throw.
        /// </summary>
        [Column] public int? Grade { get; set; }
        [Column] public int MajorCode { get; set; }
        [Column] public int SchoolCode { get; set; }
        [Column] public int ClassCode { get; set; }
        [Column] public string ClassName { get; set; }
        [Column] public int? TeacherCode { get; set; }
    }

    [Table(Name = "dbo.Major")]
    public partial class Major
    {
        [Column(IsPrimaryKey = true)] public int MajorCode { get; set; }
        [Column] public string MajorName { get; set; }
        [Column] public int? ScoreModel { get; set; }
    }

    [Table(Name = "dbo.History")]
    public partial class History
    {
        /// <summary>
        /// StudentCode and TimeYear together form the key, so a student has one History row per
        /// year and the context tracks each row by both values.
        /// </summary>
        [Column(IsPrimaryKey = true)] public long StudentCode { get; set; }
        [Column(IsPrimaryKey = true)] public int TimeYear { get; set; }
        [Column] public int Grade { get; set; }
        [Column] public int ClassCode { get; set; }
        [Column] public int? SchoolCode { get; set; }

        /// <summary>
        /// On first access to Student, when deferred loading is on, the EntityRef loads the Student
        /// whose StudentCode equals this row's; IsForeignKey marks History as the child side.
        /// </summary>
        private EntityRef<Student> _Student;
        [Association(Name = "Student_History", Storage = "_Student", ThisKey = "StudentCode", OtherKey = "StudentCode", IsForeignKey = true)]
        public Student Student { get { return _Student.Entity; } set { _Student.Entity = value; } }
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

        /// <summary>
        /// IsUnique makes this a one-to-one link to the StudentInfo row with the same StudentCode;
        /// Student is the parent side, and the property is null when no such row exists.
        /// </summary>
        private EntityRef<StudentInfo> _StudentInfos;
        [Association(Name = "Student_StudentInfo", Storage = "_StudentInfos", ThisKey = "StudentCode", OtherKey = "StudentCode", IsUnique = true, IsForeignKey = false)]
        public StudentInfo StudentInfos { get { return _StudentInfos.Entity; } set { _StudentInfos.Entity = value; } }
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
        /// The photo is read as a System.Data.Linq.Binary; ToArray gives its bytes.
        /// </summary>
        [Column] public Binary StudentPhoto { get; set; }
        [Column] public int? FatherJob { get; set; }
        [Column] public int? MotherJob { get; set; }
        [Column] public string FatherPhone { get; set; }
        [Column] public string MotherPhone { get; set; }
    }

    [Table(Name = "dbo.Teacher")]
    public partial class Teacher
    {
        [Column(IsPrimaryKey = true)] public long TeacherCode { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public int? Gender { get; set; }
        [Column] public int? BirthDate { get; set; }
        /// <summary>
        /// Unlike Student.IDno, which is text, the teacher's IDNo is a number.
        /// </summary>
        [Column] public long? IDNo { get; set; }
        [Column] public long? NationalCode { get; set; }
        [Column] public string IssuPlace { get; set; }
        [Column] public string HomePhone { get; set; }
        [Column] public string MobilePhone { get; set; }
    }

    [Table(Name = "dbo.Course")]
    public partial class Course
    {
        /// <summary>
        /// CourseTopic and TopicScore carry this code, but no association is mapped to them, so
        /// queries must join on it themselves.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int CourseCode { get; set; }
        [Column] public string CourseName { get; set; }
        [Column] public int? CourseType { get; set; }
    }

    [Table(Name = "dbo.CourseTopic")]
    public partial class CourseTopic
    {
        [Column] public int CourseCode { get; set; }
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public int TopicCode { get; set; }
        [Column] public string Description { get; set; }
    }
}

namespace DanaToAmoozyar2.Dal
{
    [Table(Name = "dbo.TopicScore")]
    public partial class TopicScore
    {
        [Column] public int TimeYear { get; set; }
        [Column] public int TimeDore { get; set; }
        [Column] public int CourseCode { get; set; }
        [Column] public long StudentCode { get; set; }
        [Column] public int ExamModel { get; set; }
        [Column] public int TopicCode { get; set; }
        /// <summary>
        /// Val is null where the column holds NULL, that is, where no score is stored.
        /// </summary>
        [Column] public double? Val { get; set; }
    }
}
