/*
 * Builds a tree of folder nodes, each with an id, display text, optional children, a state and a
 * FolderData made from its id and view. The four static FolderState presets are single shared
 * objects, so a write through one is seen by every folder assigned it.
 */
using CyteTro.Service.Logic.DataAccess;
using System;

namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    public class Folder
    {
        public string id;
        public string text;
        public Folder[] children;
        public FolderState state;
        public FolderData data;
        
        public Folder() { }

        public Folder(string id, string text, FilteredView view, Folder[] children = null,
            FolderAccessibleState folderAccessibleState = FolderAccessibleState.ReadyForDisplay,
            string folderErrorCode = FolderErrorCode.OK, string folderErrorText = "")
            : this()
        {
            // An empty or whitespace id becomes a new GUID string, and that same value is passed
            // to FolderData, so the folder and its data carry the same id.
            this.id = string.IsNullOrWhiteSpace(id) ? System.Guid.NewGuid().ToString() : id;
            this.text = text;

            data = new FolderData(this.id, view, folderAccessibleState, folderErrorCode, folderErrorText);

            this.children = children;
        }

        public static FolderState Opened = new FolderState
        {
            opened = true,
        };
        public static FolderState OpenedDisabled = new FolderState
        {
            opened = true,
            disabled = true,
        };
        public static FolderState OpenedSelected = new FolderState
        {
            opened = true,
            selected = true
        };
        public static FolderState Selected = new FolderState
        {
            selected = true
        };

        public int GetTotalChildCount()
        {
            if (children == null)
            {
                return 0;
            }

            // Counts every descendant but not the folder itself: two children with one child each
            // give 2 + 1 + 1 = 4.
            var count = children.Length;

            foreach (var child in children)
            {
                count += child.GetTotalChildCount();
            }

            return count;
        }

    }

}
