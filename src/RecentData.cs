namespace LangTransRT
{
    /// <summary>
    /// One entry of the recent-translation list.
    /// </summary>
    public class RecentData
    {
        public string Source { get; set; }

        public int SourceIndex { get; set; }

        public int TargetIndex { get; set; }
    }
}
