using DanaToAmoozyar2.Dal;
using DanaToAmoozyar2.DalGuide;
using DanaToAmoozyar2.DalHigh;
using DanaToAmoozyar2u;

namespace Generals
{
    /// <summary>
    /// The connection strings that the wizard sets and one context per database, built from its
    /// connection string when first used and kept, so that the transfers share its tracked entities.
    /// </summary>
    public static class DbGeneral
    {
        private static string amoozyarDbConStr, highDanaDbConStr, primaryDanaDbConStr, guideDanaDbConStr;
        private static AmoozyarDbDataContext amoozyar;
        private static HighDanaDbDataContext highDana;
        private static PrimaryDanaDbDataContext primaryDana;
        private static GuideDanaDbDataContext guideDana;

        /// <summary>The folder that the students' photos are written to; ends with a separator.</summary>
        public static string AmooozyarStudentImagesPath { get; set; }

        public static string AmooozyarDbConStr
        {
            get { return amoozyarDbConStr; }
            set { amoozyarDbConStr = value; amoozyar = null; }
        }

        public static string HighDanaDbConStr
        {
            get { return highDanaDbConStr; }
            set { highDanaDbConStr = value; highDana = null; }
        }

        public static string PrimaryDanaDbConStr
        {
            get { return primaryDanaDbConStr; }
            set { primaryDanaDbConStr = value; primaryDana = null; }
        }

        public static string GuideDanaDbConStr
        {
            get { return guideDanaDbConStr; }
            set { guideDanaDbConStr = value; guideDana = null; }
        }

        public static AmoozyarDbDataContext dbAmoozyar
        {
            get { return amoozyar ?? (amoozyar = new AmoozyarDbDataContext(amoozyarDbConStr)); }
        }

        public static HighDanaDbDataContext dbHDana
        {
            get { return highDana ?? (highDana = new HighDanaDbDataContext(highDanaDbConStr)); }
        }

        public static PrimaryDanaDbDataContext dbPDana
        {
            get { return primaryDana ?? (primaryDana = new PrimaryDanaDbDataContext(primaryDanaDbConStr)); }
        }

        public static GuideDanaDbDataContext dbGDana
        {
            get { return guideDana ?? (guideDana = new GuideDanaDbDataContext(guideDanaDbConStr)); }
        }
    }
}
