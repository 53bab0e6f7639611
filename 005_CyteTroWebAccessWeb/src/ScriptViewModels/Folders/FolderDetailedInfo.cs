/*
 * Holds a folder's id, names, paths, state and error details as strings. The first constructor
 * stores the state as the enum's name, and the second copies another instance field by field and
 * may replace its state.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    /// <summary>
    /// Data attributed to both local and network folders
    /// and used in folder configuration and status messages
    /// </summary>
    public class FolderDetailedInfo
    {
        public string FolderId { get; }
        public string FriendlyNameFromXML { get; set; }
        public string PathSpecificationFromXML { get; set; }
        public string ResolvedFullPath { get; set; }
        public string FolderAccessibleState { get; set; }
        public string FolderErrorCode { get; set; }
        public string FolderErrorText { get; set; }

        public FolderDetailedInfo(string folderId, FolderAccessibleState folderAccessibleState = WebAccess.Web.ScriptViewModels.Folders.FolderAccessibleState.ReadyForDisplay,
            string folderErrorCode = WebAccess.Web.ScriptViewModels.Folders.FolderErrorCode.OK, string folderErrorText = "")
        {
            FolderId = folderId;
            FolderAccessibleState = folderAccessibleState.ToString();
            FolderErrorCode = folderErrorCode;
            FolderErrorText = folderErrorText;
        }

        public FolderDetailedInfo(FolderDetailedInfo info, FolderAccessibleState? overriddenfolderAccessibleState = null)
        {
            FolderId = info.FolderId;
            FriendlyNameFromXML = info.FriendlyNameFromXML;
            PathSpecificationFromXML = info.PathSpecificationFromXML;
            ResolvedFullPath = info.ResolvedFullPath;
            FolderAccessibleState = info.FolderAccessibleState;
            FolderErrorCode = info.FolderErrorCode;
            FolderErrorText = info.FolderErrorText;

            // The override applies only when one is given and the copied state is not
            // NotAvailable, so NotAvailable is never overwritten: a NotAvailable copy asked for
            // BeingRefreshed stays NotAvailable, while a ReadyForDisplay copy becomes
            // BeingRefreshed.
            if (overriddenfolderAccessibleState.HasValue && FolderAccessibleState != WebAccess.Web.ScriptViewModels.Folders.FolderAccessibleState.NotAvailable.ToString())
            {
                // ToString on a nullable that holds a value returns the enum value's name, the
                // same form the other constructor stores.
                FolderAccessibleState = overriddenfolderAccessibleState.ToString();
            }

        }
    }

}
