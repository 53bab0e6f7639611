using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    /// <summary>
    /// Server reply to an upload preparation request; success or failure comes from the base result
    /// type.
    /// </summary>
    public class PrepareUploadDictationResult : OperationResponseResult
    {
        /// <summary>
        /// Server generated the unique identification for the UI in preparations to upload
        /// </summary>
        public string DictationID;

        /// <summary>
        /// The path that will be used for safe storage after the file operation confirmation
        /// in the CommitUploadDictation
        /// </summary>
        public string Path;

        /// <summary>
        /// No meaning for this field is shown here.
        /// </summary>
        public string BlobId;
    }
}
