using System.Collections.Generic;
using CyteTro.Service.Web.Common.Types;

namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// The settings of one user read from the SEE root at login, as the session keeps them.
    /// UserFolders is keyed by the folder ID from the settings.
    /// </summary>
    public class UserSettingForSession
    {
        public UserRole Role { get; set; }

        public Dictionary<string, UserFolderWithAdditionalInfo> UserFolders { get; set; }

        public bool AutoBackspaceEnabled { get; set; }

        public int AutoBackspaceValue { get; set; }

        public int WindingSpeed { get; set; }

        public bool IsSpeechServiceEnabled { get; set; }

        public string SpeechServiceURL { get; set; }

        public bool IsTranscriptionServiceEnabled { get; set; }

        public bool IsTranscriptionServiceMultiSpeakerEnabled { get; set; }

        public bool IsSpeechRecognitionEnabled { get; set; }

        public IEnumerable<string> AllowedSRLanguages { get; set; }

        public bool MoveDictationsToArchiveWhenFinishTranscription { get; set; }

        public UserSettingForSession()
        {
            UserFolders = new Dictionary<string, UserFolderWithAdditionalInfo>();
            AllowedSRLanguages = new List<string>();
        }

        /// <summary>
        /// Adds each folder under its ID; a folder whose ID is already there replaces the earlier
        /// one. The paths are resolved by the availability check that follows.
        /// </summary>
        public void AddFoldersWithResolvedPathToUserFolders(WebAccessFolderItem[] folders)
        {
            foreach (WebAccessFolderItem folder in folders)
            {
                UserFolders[folder.ID] = new UserFolderWithAdditionalInfo(folder);
            }
        }
    }
}
