// Stand-in for the PajooheshConvert library (the Dana program's converter, outside code, not in
// the project): the school and grade that the program works for, with only the members that the
// project calls.
namespace PajooheshConvert
{
    public static class Global
    {
        /// <summary>
        /// The school levels and programs. Names that the project uses for one level share its
        /// value: 1 to 6 are the grade codes that the transfer-info file gives SetSchool.
        /// </summary>
        public enum DanaAppGrades
        {
            // Data files of a high school (ConvertFromDos).
            primary = 1, p_1 = primary, Konkoor = primary,
            // Data files of a primary school (DabestanConvertFromDos).
            workersAgent = 2, p_2 = workersAgent, Dabestan = workersAgent, A3_5 = workersAgent,
            // Data files of a guidance school (RahnamaeeConvertFromDos).
            secondary = 3, p_3 = secondary, Rahnamaee = secondary, RaahnamaVirtual = secondary,
            // High school database.
            HighVaSampad = 4, p_4 = HighVaSampad, highSchools = HighVaSampad, App4 = HighVaSampad, SchoolR = HighVaSampad,
            DanaConvert3 = HighVaSampad, Dana3 = HighVaSampad, مکتب = HighVaSampad, Paie = HighVaSampad, دوره_ابتدایی = HighVaSampad,
            // Primary school database.
            Primary = 5, p_5 = Primary, AdvanceHighSchool = Primary, DanaConvert4 = Primary,
            // Guidance school database.
            Raahnamaei = 6, p_6 = Raahnamaei, ConsultTeacher = Raahnamaei, DanaG = Raahnamaei, DanaConvert5 = Raahnamaei,
            دوره_متوسطه = Raahnamaei, Guid = Raahnamaei, Migration = Raahnamaei,
            Amoozyar, App1, App2, App5, App7, Dana, Dana2, DanaA, DanaCounselor, DanaPreview, ElmMoalem, Grade4,
            Grade5dabestan, ItemResults, KetabKhaneh, KetabKhanehDore2, Medrese, Others, PiramoonEmtehani, Soumiye,
            آمادگی, دوره_پیش_دانشگاهی
        }

        /// <summary>The value that marks a field or group as not used.</summary>
        public const int NotUsedFieldValue = 1;

        public static DanaAppGrades WhichGrade { get; set; }

        public static int[] SchoolCodes { get; private set; }

        /// <summary>Sets the grade and the school codes that the program works for.</summary>
        public static void SetSchool(short grade, bool isHome, int[] schoolCodes)
        {
            WhichGrade = (DanaAppGrades)grade;
            SchoolCodes = schoolCodes;
        }

        /// <summary>The title of a parent's job code.</summary>
        public static string GetJobString(Jobs job)
        {
            switch (job)
            {
                case Jobs.Employee: return "کارمند";
                case Jobs.Worker: return "کارگر";
                case Jobs.Farmer: return "کشاورز";
                case Jobs.Free: return "آزاد";
                case Jobs.Military: return "نظامی";
                case Jobs.Teacher: return "فرهنگی";
                case Jobs.Retired: return "بازنشسته";
                case Jobs.HomeMaker: return "خانه دار";
                default: return "سایر";
            }
        }
    }

    /// <summary>A parent's job as the Dana data files code it (a small integer).</summary>
    public enum Jobs : short
    {
        Other, Employee, Worker, Farmer, Free, Military, Teacher, Retired, HomeMaker
    }

    public static class ExtensionMethods
    {
        public static Behsaman.PersianDate ToPersianDate(System.DateTime date)
        {
            return new Behsaman.PersianDate(date);
        }
    }
}
