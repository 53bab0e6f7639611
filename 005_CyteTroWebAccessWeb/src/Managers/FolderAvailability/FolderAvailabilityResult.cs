using CyteTro.WebAccess.Web.ScriptViewModels.Folders;

namespace CyteTro.WebAccess.Web.Managers.FolderAvailability
{
    /// <summary>
    /// Outcome of the availability check of a folder specification: the path with its system
    /// variables resolved (null when resolving failed), and a FolderErrorCode with its text.
    /// </summary>
    public class FolderAvailabilityResult
    {
        public string ResolvedPath { get; private set; }

        public string FolderErrorCode { get; private set; }

        public string FolderErrorText { get; private set; }

        public bool IsAvailable
        {
            get { return FolderErrorCode == ScriptViewModels.Folders.FolderErrorCode.OK; }
        }

        public FolderAvailabilityResult(string resolvedPath, string folderErrorCode, string folderErrorText)
        {
            ResolvedPath = resolvedPath;
            FolderErrorCode = folderErrorCode;
            FolderErrorText = folderErrorText;
        }
    }
}
