using System.Collections.Generic;

namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    public static class FolderExtension
    {
        /// <summary>
        /// count the parent and the child folders as well (recursive)
        /// </summary>
        /// <param name="folders"></param>
        /// <returns></returns>
        public static int GetTotalFolderCount(this Folder[] folders)
        {
            // An empty array gives 0; a null array throws.
            var count = 0;

            foreach (var folder in folders)
            {
                // Each root counts itself plus all descendants; two roots with three descendants
                // in all give 5.
                count += 1 + folder.GetTotalChildCount();
            }

            return count;
        }

        /// <summary>
        /// Depth-first, returns the first match in pre-order; duplicate ids give the first found,
        /// and no match gives null.
        /// </summary>
        public static Folder GetFolderById(this IEnumerable<Folder> folders, string id)
        {

            foreach (var folder in folders)
            {
                if (folder.id == id)
                {
                    return folder;
                }
                else if (folder.children != null)
                {
                    var found = GetFolderById(folder.children, id);

                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Marks only folders whose id matches, clears the flag everywhere else, and recurses
        /// through all levels.
        /// </summary>
        public static void SelectFolder(this IEnumerable<Folder> folders, string id)
        {
            foreach (var folder in folders)
            {
                // Each folder gets its own copy of its state, so the shared static states
                // (Folder.OpenedSelected and the like) are never written.
                folder.state = new FolderState { opened = folder.state?.opened ?? false, disabled = folder.state?.disabled ?? false };

                folder.state.selected = folder.id == id;

                if (folder.children != null)
                {
                    SelectFolder(folder.children, id);
                }
            }
        }

    }
}
