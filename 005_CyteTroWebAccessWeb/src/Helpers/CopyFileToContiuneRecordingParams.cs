/*
 * Groups a domain user name, sound file path, session ID, hierarchy and directory ID as public
 * fields passed together.
 */
namespace CyteTro.WebAccess.Web.Helpers
{
    public class CopyFileToContiuneRecordingParams
    {
        public string DomainUserName;
        public string sFullSoundFilePath;
        public string SessionID;
        public string Hierarchy;
        public string DirectoryID;
    }
}
