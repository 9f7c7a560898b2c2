using System;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;

namespace DanaToAmoozyar2
{
    /// <summary>
    /// The student transfer of the grades that read the work database (no LinqDana source): the
    /// same jobs as the form's TransferStudents, GetSourceExistenceState and
    /// GetTargetMembershipState, through the stored procedures of BothDB. Column 0 of the grid is
    /// the check box and column 2 the student's number.
    /// </summary>
    public static partial class Both
    {
        /// <summary>
        /// -1 when no row is checked, 0 when every checked student is found, 1 when none is, and 2
        /// as soon as found and missing students mix.
        /// </summary>
        public static short CheckedRowsState(DataGridView grid, Func<string, bool> found)
        {
            short result = -1;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                    continue;
                if (found(row.Cells[2].Value.ToString()))
                {
                    if (result == 1)
                        return 2;
                    result = 0;
                }
                else
                {
                    if (result == 0)
                        return 2;
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>Whether the checked students are already in the target's student list.</summary>
        public static short StudentsExistState(DataGridView grid)
        {
            return CheckedRowsState(grid, BothDB.CheckStdIdExistingInBoth);
        }

        /// <summary>Whether the checked students are already registered in the level registration.</summary>
        public static short StudentsRegState(DataGridView grid, long levelRegId)
        {
            return CheckedRowsState(grid, stdId => BothDB.CheckStdIdRegExistingInBoth(stdId, levelRegId));
        }

        /// <summary>
        /// Registers every checked student in the level registration and class. A student missing
        /// from the target is first created from the work database when createMissing is true, and
        /// skipped otherwise. Stops with false at the first failure; rows before it stay registered.
        /// </summary>
        public static bool RegisterStudents(DataGridView grid, long levelRegId, long classId, bool createMissing, bool replaceExisting)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                    continue;
                string stdId = row.Cells[2].Value.ToString();
                if (!BothDB.CheckStdIdExistingInBoth(stdId))
                {
                    if (!createMissing)
                        continue;
                    if (!BothDB.StudentRegProfileInBoth(Convert.ToInt64(stdId)))
                        return false;
                }
                if (!BothDB.StudentRegisterInBoth(stdId, levelRegId, classId, replaceExisting))
                    return false;
            }
            return true;
        }
    }
}
