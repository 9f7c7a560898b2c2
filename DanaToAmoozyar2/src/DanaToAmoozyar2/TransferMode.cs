namespace DanaToAmoozyar2
{
    /// <summary>
    /// Which rows a score send takes (the form's TransferHighSchoolCourseScores and
    /// TransferGuidanceCourseScores): every row of each course's score table, or only the rows
    /// ticked in its preview grid.
    /// </summary>
    internal static class TransferMode
    {
        /// <summary>
        /// Nothing in the program offers or sets the send-all mode, so a send takes the rows the
        /// user ticked in the preview, the only choice the form shows.
        /// </summary>
        internal static bool SendAllRows()
        {
            return false;
        }
    }
}
