namespace DanaToAmoozyar2.DalHigh
{
    /// <summary>The job codes of the high-school Dana database.</summary>
    internal static class HighYearInfo
    {
        public static string GetJobName(int job)
        {
            return LinqDana.TransferManagerDabestan.JobCodeToTitle(job);
        }
    }

    internal static class PersonInfo
    {
        /// <summary>The extension of the photo files that the transfers write.</summary>
        public const string ImageExtention = ".jpg";
    }
}
