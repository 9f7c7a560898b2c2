using System;
using System.Data;

namespace DanaToAmoozyar2
{
    /// <summary>Helpers that the form and the pickers share for the Dana and Amoozyar lists.</summary>
    public static partial class Both
    {
        /// <summary>The records that the last transfer inserted, updated or found already there.</summary>
        public static int Inserted, Updated, Exist;

        /// <summary>Whether the last transfer met a student that the target does not have.</summary>
        public static bool StdNotFound;

        /// <summary>
        /// A copy of the table with an empty first row: 0 in its number columns and "" in its text
        /// columns, so that index 0 reads as "nothing chosen".
        /// </summary>
        public static DataTable AddEmptyRow(DataTable table)
        {
            DataTable copy = table.Copy();
            DataRow row = copy.NewRow();
            foreach (DataColumn column in copy.Columns)
            {
                if (column.DataType == typeof(string))
                    row[column] = string.Empty;
                else if (column.DataType.IsPrimitive || column.DataType == typeof(decimal))
                    row[column] = Convert.ChangeType(0, column.DataType);
            }
            copy.Rows.InsertAt(row, 0);
            return copy;
        }
    }
}
