/*
 * Folder kinds numbered implicitly from Finished (0) to ArchiveSubfolder (6).
 */
namespace CyteTro.WebAccess.Web.Models
{
    public enum WebAccessFolderType
    {
        Finished = 0,
        Pending,
        AuthorSuspended,
        TypistSuspended,
        General,
        Archive,
        ArchiveSubfolder
    }
}
