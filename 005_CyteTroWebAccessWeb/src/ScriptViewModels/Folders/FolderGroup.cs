namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    /// <summary>
    /// Named by the dictation and page result view models (as an alias only); the folder tree
    /// itself is made of Folder objects.
    /// </summary>
    public class FolderGroup
    {
    }
}
