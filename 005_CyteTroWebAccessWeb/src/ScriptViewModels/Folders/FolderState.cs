/*
 * Plain holder for a folder node's opened, selected and disabled flags.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    public class FolderState
    {
        public bool opened;
        public bool selected;
        public bool disabled;
    }
}
