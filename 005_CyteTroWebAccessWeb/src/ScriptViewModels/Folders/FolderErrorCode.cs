/*
 * Names the folder error codes as string constants, each value spelled exactly as its name; OK is
 * the default error code in the Folder, FolderData and FolderDetailedInfo constructors.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels.Folders
{
    public class FolderErrorCode
    {
        public const string OK = "OK";
        public const string FolderSpecificationEmpty = "FolderSpecificationEmpty";
        public const string FolderResolvingFailed = "FolderResolvingFailed";
        public const string FolderAccessDeniedByBlacklist = "FolderAccessDeniedByBlacklist";
        public const string FolderVariableCannotBeResolved = "FolderVariableCannotBeResolved";
        public const string FolderPhysicallyNotAccessible = "FolderPhysicallyNotAccessible";
        public const string FolderURIInvalid = "FolderURIInvalid";
    }
}
