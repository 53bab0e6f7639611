/*
 * Pairs a folder's FilteredView with a FolderDetailedInfo built from the same id, state and error
 * values, and answers whether the folder's state allows collecting dictations.
 */
using CyteTro.Service.Logic.DataAccess;

namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    /// <summary>
    /// Data attributed to both local and network folders
    /// </summary>
    public class FolderData
    {
        public FilteredView View { get; }
        public FolderDetailedInfo DetailedInfo { get; set; }

        public FolderData(string folderId, FilteredView view,
            FolderAccessibleState folderAccessibleState = FolderAccessibleState.ReadyForDisplay,
            string folderErrorCode = FolderErrorCode.OK, string folderErrorText = "")
        {
            DetailedInfo = new FolderDetailedInfo(folderId, folderAccessibleState, folderErrorCode, folderErrorText);
            View = view;
        }

        public bool IsReadyToCollectDictations()
        {
            // Compares strings because DetailedInfo keeps the state as an enum name; any state
            // other than ReadyForDisplay or BeingRefreshed gives false.
            return DetailedInfo.FolderAccessibleState == FolderAccessibleState.ReadyForDisplay.ToString()
                || DetailedInfo.FolderAccessibleState == FolderAccessibleState.BeingRefreshed.ToString();
        }
    }
}
