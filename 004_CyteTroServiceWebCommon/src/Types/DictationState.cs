using Zentevik.GALNENIA.SpeechExec.DictController;

namespace CyteTro.Service.Web.Common.Types
{
    /// <summary>
    /// Dictation states as the int that a search record's State holds: the dictation's
    /// enDictationState. SearchDictation.StateGroup puts the first three in the pending group (10),
    /// the next seven in the begun or suspended group (20) and the next three in the done group
    /// (30); the worklist's Finished filter takes Completed.
    /// </summary>
    public static class DictationState
    {
        public const int Created = (int)enDictationState.RECORDING_FINISHED;
        public const int Saved = (int)enDictationState.RECORDING_TOPROCESS;
        public const int Subscribed = (int)enDictationState.Pending;
        public const int InProduction = (int)enDictationState.TRANSCRIPTION;
        public const int SupportRequired = (int)enDictationState.TSRecallRejected;
        public const int Stopped = (int)enDictationState.RECORDING_SUSPENDED;
        public const int Planned = (int)enDictationState.WAITNGF_SR;
        public const int ToTranscribe = (int)enDictationState.TRANSCRIPTION_SUSPENDED;
        public const int Queued = (int)enDictationState.WAITNGF_TS;
        public const int Assigned = (int)enDictationState.InProgress;
        public const int Finished = (int)enDictationState.TranscribedReady;
        public const int Submitted = (int)enDictationState.ReturnedToAuthor;
        public const int PendingApproval = (int)enDictationState.Signed;
        public const int Completed = (int)enDictationState.Completed;
    }
}
