/*
 * Four folder display states, explicitly numbered zero through three.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    public enum FolderAccessibleState
    {
        ReadyForDisplay = 0,
        BeingRefreshed = 1,
        NotAvailable = 2,
        NotReadyForDisplay = 3
    }
}
