using CyteTro.WebAccess.Web.Managers.FolderAvailability;

namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// A user folder together with the result of its availability check. The resolved path and
    /// whether it is available come from that result; before the check the folder counts as not
    /// available.
    /// </summary>
    public class UserFolderWithAdditionalInfo
    {
        public WebAccessFolderItem FolderItem { get; set; }

        public FolderAvailabilityResult FolderAvailabilityResult { get; set; }

        public string ResolvedPath
        {
            get { return FolderAvailabilityResult?.ResolvedPath; }
        }

        public bool FolderPathAvailable
        {
            get { return FolderAvailabilityResult != null && FolderAvailabilityResult.IsAvailable; }
        }

        public UserFolderWithAdditionalInfo(WebAccessFolderItem folderItem)
        {
            FolderItem = folderItem;
        }
    }
}
