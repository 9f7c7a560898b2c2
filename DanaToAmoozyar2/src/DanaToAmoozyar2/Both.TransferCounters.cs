namespace DanaToAmoozyar2
{
    public static partial class Both
    {
        /// <summary>
        /// Zeroes the counters before a transfer starts, as the managers' ResetCounters do for
        /// theirs, so the report at its end counts only that transfer.
        /// </summary>
        public static void PrepareTransfer()
        {
            Inserted = 0;
            Updated = 0;
            Exist = 0;
            StdNotFound = false;
        }
    }
}
