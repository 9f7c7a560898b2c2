using System;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;
using LinqDana;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    /// <summary>
    /// The course and teacher transfers of the main form for the grades that read the work
    /// database (no LinqDana source), through the stored procedures of BothDB: the same jobs as the
    /// form's GetTransferState and TransferCheckedRows. Column 0 of a course grid is the check box
    /// and column 2 the course code.
    /// </summary>
    public static partial class Both
    {
        /// <summary>
        /// Whether the checked courses are already in the level registration: -1 when no row is
        /// checked, 0 when every checked course is there, 1 when none is, 2 when they mix.
        /// </summary>
        public static short CoursesExistState(DataGridView grid, long levelRegId)
        {
            return CheckedRowsState(grid, courseCode => BothDB.CheckCourseExistingInBoth(courseCode, levelRegId));
        }

        /// <summary>
        /// Registers every checked course in the level registration with the course type (0 for
        /// none); updateCourse replaces a course that is already there. Stops with false at the
        /// first failure; rows before it stay registered.
        /// </summary>
        public static bool RegisterCourses(DataGridView grid, long levelRegId, long courseTypeId, bool updateCourse)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                    continue;
                if (!BothDB.CoursesRegisterInBoth(row.Cells[2].Value.ToString(), levelRegId, courseTypeId, updateCourse))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Puts every checked teacher of the grid (column "TeacherCode") into the Amoozyar staff of
        /// the year, from the Dana database that the grid was read from: the high-school and
        /// guidance LinqDana sources through their transfer managers, the work database through
        /// BothDB. The Dana year and period chose the teachers of the grid; the transfers need
        /// only the code.
        /// </summary>
        public static void RegisterTeachers(DataGridView grid, long amoozyarYearId, int danaYear, int danaPeriod)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                    continue;
                int teacherCode = Convert.ToInt32(row.Cells["TeacherCode"].Value);
                switch (Global.WhichGrade)
                {
                    case Global.DanaAppGrades.SchoolR:
                        TransferManager.UpdatePersonalToAmoozyar(teacherCode, amoozyarYearId);
                        break;
                    case Global.DanaAppGrades.DanaG:
                        TransferManagerGuide.TransferTeacher(teacherCode, amoozyarYearId);
                        break;
                    default:
                        BothDB.PersonalsRegisterInBoth(teacherCode);
                        break;
                }
            }
        }
    }
}
