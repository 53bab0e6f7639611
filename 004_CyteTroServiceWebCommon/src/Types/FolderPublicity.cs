/*
 * Private is 0, so it is the default value.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum FolderPublicity
    {
        Private,
        CommonArchive
    }
}
