namespace CyteTro.WebAccess.Web.Managers.FolderAvailability
{
    /// <summary>
    /// Outcome of FolderAccessChecker.IsFolderAvailable; the reason of a failure stays on the
    /// checker (ErrorCode, ErrorText).
    /// </summary>
    public class FolderAccessResult
    {
        public bool IsAvailable { get; private set; }

        public FolderAccessResult(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }
    }
}
