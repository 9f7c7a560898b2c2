namespace LinqDana
{
    /// <summary>Captions of the "all" rows that the lists start with.</summary>
    internal static class Consts
    {
        public const string AllDores = "همه دوره ها";
        public const string AllHelpers = "همه گروه ها";
        public const string AllClasses = "همه کلاس ها";
    }
}
