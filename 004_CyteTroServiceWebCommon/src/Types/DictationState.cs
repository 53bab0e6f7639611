namespace CyteTro.Service.Web.Common.Types
{
    /// <summary>
    /// Dictation states as the int that a search record's State holds. Starts at 1, so a
    /// default of 0 is no state.
    /// </summary>
    public static class DictationState
    {
        public const int Created = 1;
        public const int Saved = 2;
        public const int Subscribed = 3;
        public const int InProduction = 4;
        public const int SupportRequired = 5;
        public const int Stopped = 6;
        public const int Planned = 7;
        public const int ToTranscribe = 8;
        public const int Queued = 9;
        public const int Assigned = 10;
        public const int Finished = 11;
        public const int Submitted = 12;
        public const int PendingApproval = 13;
        public const int Completed = 14;
    }
}
