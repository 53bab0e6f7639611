/*
 * Upload result codes, where 0 means OK and 999 is the catch-all.
 */
namespace CyteTro.WebAccess.Web.Enums
{
    public enum ServerUploadErrorCode
    {
        OK = 0,
        FolderNotFound = 10,
        FolderNotWritable = 20,

        UnspecifiedError = 999,
    }
}
