using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.Licensing;
using CyteTro.WebAccess.Web.Managers.FolderAvailability;
using CyteTro.WebAccess.Web.Models;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Enum;

namespace CyteTro.WebAccess.Web.InfoProvider
{
    /// <summary>
    /// The state of the logged-in user. A new instance is made wherever it is needed, so it keeps
    /// nothing itself: the members read and write the ASP.NET session of the request that made the
    /// instance, each under its own key (the member's name). Without a session they read as their
    /// defaults and writing throws. Only the recording and history folders come from the settings.
    /// </summary>
    public class UserInformationProvider
    {
        private readonly HttpSessionState _session;

        public UserInformationProvider()
        {
            // Kept so that work which goes on after the request (on another thread) still sees
            // the user's session.
            _session = HttpContext.Current?.Session;
        }

        #region Session access

        private T Get<T>(string key, T defaultValue = default(T))
        {
            object value = _session?[key];
            return value is T ? (T)value : defaultValue;
        }

        private void Set(string key, object value)
        {
            if (_session == null)
            {
                throw new InvalidOperationException("There is no session to store '" + key + "' in.");
            }
            _session[key] = value;
        }

        #endregion

        #region Set at login

        /// <summary>
        /// Windows user name (without domain); empty when nobody is logged in.
        /// </summary>
        public string UserID
        {
            get { return Get<string>(nameof(UserID)); }
            set { Set(nameof(UserID), value); }
        }

        public string UserFriendlyName
        {
            get { return Get<string>(nameof(UserFriendlyName)); }
            set { Set(nameof(UserFriendlyName), value); }
        }

        public UserRole Role
        {
            get { return Get<UserRole>(nameof(Role)); }
            set { Set(nameof(Role), value); }
        }

        /// <summary>
        /// The user's folders keyed by folder ID; an empty dictionary when nobody is logged in.
        /// </summary>
        public Dictionary<string, UserFolderWithAdditionalInfo> UserFolders
        {
            get { return Get<Dictionary<string, UserFolderWithAdditionalInfo>>(nameof(UserFolders)) ?? new Dictionary<string, UserFolderWithAdditionalInfo>(); }
            set { Set(nameof(UserFolders), value); }
        }

        public WebLicenseClientWebAccess WebLicenseClient
        {
            get { return Get<WebLicenseClientWebAccess>(nameof(WebLicenseClient)); }
            set { Set(nameof(WebLicenseClient), value); }
        }

        /// <summary>
        /// Folder that holds each user's web recording in progress, in a subfolder per user. It and
        /// the history folder are the same for all users: they come from the settings, not from the
        /// session, so they can be read without one.
        /// </summary>
        public string RecordingRootPath
        {
            get { return Path.Combine(OF.GetInstance<WebAccessConfigurationSettings>().ProgramDataDirectory, "Recordings"); }
        }

        public string RecordingRootPathForUser
        {
            get { return Path.Combine(RecordingRootPath, UserID); }
        }

        public string DictationHistoryPath
        {
            get { return Path.Combine(OF.GetInstance<WebAccessConfigurationSettings>().ProgramDataDirectory, "History"); }
        }

        public bool IsSpeechServiceEnabled
        {
            get { return Get<bool>(nameof(IsSpeechServiceEnabled)); }
            set { Set(nameof(IsSpeechServiceEnabled), value); }
        }

        public string SpeechServiceURL
        {
            get { return Get<string>(nameof(SpeechServiceURL)); }
            set { Set(nameof(SpeechServiceURL), value); }
        }

        public bool TSIsEnabled
        {
            get { return Get<bool>(nameof(TSIsEnabled)); }
            set { Set(nameof(TSIsEnabled), value); }
        }

        public bool TSIsMultiSpeakerEnabled
        {
            get { return Get<bool>(nameof(TSIsMultiSpeakerEnabled)); }
            set { Set(nameof(TSIsMultiSpeakerEnabled), value); }
        }

        public bool SRIsEnabled
        {
            get { return Get<bool>(nameof(SRIsEnabled)); }
            set { Set(nameof(SRIsEnabled), value); }
        }

        public IEnumerable<string> AllowedSRLanguages
        {
            get { return Get<IEnumerable<string>>(nameof(AllowedSRLanguages)) ?? Enumerable.Empty<string>(); }
            set { Set(nameof(AllowedSRLanguages), value); }
        }

        /// <summary>
        /// Whether a transcription is moved to the archive when it is finished.
        /// </summary>
        public bool MoveDictationsToArchive
        {
            get { return Get<bool>(nameof(MoveDictationsToArchive)); }
            set { Set(nameof(MoveDictationsToArchive), value); }
        }

        #endregion

        #region Player, notification and client settings

        /// <summary>
        /// Auto backspace of the player: seconds from the user's settings; the session info
        /// request overwrites it with the browser's cookie value (milliseconds) in seconds.
        /// </summary>
        public int AutoBackspace
        {
            get { return Get<int>(nameof(AutoBackspace)); }
            set { Set(nameof(AutoBackspace), value); }
        }

        public int WindingSpeed
        {
            get { return Get<int>(nameof(WindingSpeed)); }
            set { Set(nameof(WindingSpeed), value); }
        }

        public bool IsUnreadEnabled
        {
            get { return Get<bool>(nameof(IsUnreadEnabled)); }
            set { Set(nameof(IsUnreadEnabled), value); }
        }

        public bool ReminderAndCounterEnabled
        {
            get { return Get<bool>(nameof(ReminderAndCounterEnabled)); }
            set { Set(nameof(ReminderAndCounterEnabled), value); }
        }

        public bool SoundNotificationEnabled
        {
            get { return Get<bool>(nameof(SoundNotificationEnabled)); }
            set { Set(nameof(SoundNotificationEnabled), value); }
        }

        public bool DevMode
        {
            get { return Get<bool>(nameof(DevMode)); }
            set { Set(nameof(DevMode), value); }
        }

        public bool ServerSideLogging
        {
            get { return Get<bool>(nameof(ServerSideLogging)); }
            set { Set(nameof(ServerSideLogging), value); }
        }

        /// <summary>
        /// Minutes to add to the browser's local time to get UTC (as JavaScript's
        /// getTimezoneOffset gives them).
        /// </summary>
        public int TimezoneOffsetInMinutes
        {
            get { return Get<int>(nameof(TimezoneOffsetInMinutes)); }
            set { Set(nameof(TimezoneOffsetInMinutes), value); }
        }

        /// <summary>
        /// The current time in the user's time zone.
        /// </summary>
        public DateTime UtcNowWithTimezoneOffset
        {
            get { return DateTime.UtcNow.Subtract(TimeSpan.FromMinutes(TimezoneOffsetInMinutes)); }
        }

        /// <summary>
        /// Port of the local file service on the user's machine, as the browser reported it.
        /// </summary>
        public int LocalFileServicesPort
        {
            get { return Get<int>(nameof(LocalFileServicesPort)); }
            set { Set(nameof(LocalFileServicesPort), value); }
        }

        /// <summary>
        /// Null until the first page of the worklist was loaded, so that page brings no reminders.
        /// </summary>
        public DateTime? LastPageDataLoadTimeUtc
        {
            get { return Get<DateTime?>(nameof(LastPageDataLoadTimeUtc)); }
            set { Set(nameof(LastPageDataLoadTimeUtc), value); }
        }

        #endregion

        #region Open dictation

        /// <summary>
        /// When the player or recorder was opened, for the report to the back end.
        /// </summary>
        public DateTime PlayerOpenBeginTimeUtc
        {
            get { return Get<DateTime>(nameof(PlayerOpenBeginTimeUtc)); }
            set { Set(nameof(PlayerOpenBeginTimeUtc), value); }
        }

        /// <summary>
        /// Stream of the web recording being played back, disposed before the recording changes.
        /// </summary>
        public Stream RecorderStream
        {
            get { return Get<Stream>(nameof(RecorderStream)); }
            set { Set(nameof(RecorderStream), value); }
        }

        /// <summary>
        /// State and last user of the dictation the user checked out, to restore them when the
        /// check-out is cancelled.
        /// </summary>
        public enDictationState RevertToState
        {
            get { return Get<enDictationState>(nameof(RevertToState)); }
            set { Set(nameof(RevertToState), value); }
        }

        public string LastUserNameToRevert
        {
            get { return Get<string>(nameof(LastUserNameToRevert)); }
            set { Set(nameof(LastUserNameToRevert), value); }
        }

        #endregion

        /// <summary>
        /// The licence client role of the user: authors take an author seat, every other role a
        /// transcriptionist seat.
        /// </summary>
        public EnterpriseClientRole GetEnterpriseClientRoleForUser()
        {
            return Role == UserRole.Author ? EnterpriseClientRole.Author : EnterpriseClientRole.Transcriptionist;
        }

        /// <summary>
        /// Ends the user's session state: closes the recorder stream and removes every session
        /// value. The licence is not freed here.
        /// </summary>
        public void Logout()
        {
            try
            {
                RecorderStream?.Dispose();
            }
            catch (Exception ex)
            {
                Zentevik.GALNENIA.SpeechExec.Trace.LogError(ex);
            }
            _session?.Clear();
        }

        /// <summary>
        /// Replaces the archive subfolders in UserFolders by the ones of the last 7 days
        /// (ARCH_yyyyMMdd) that exist in the user's first archive folder.
        /// </summary>
        public void ReloadArchiveSubfolders()
        {
            Dictionary<string, UserFolderWithAdditionalInfo> userFolders = UserFolders;
            foreach (string key in userFolders.Where(f => f.Value.FolderItem.Type == WebAccessFolderType.ArchiveSubfolder).Select(f => f.Key).ToList())
            {
                userFolders.Remove(key);
            }

            UserFolderWithAdditionalInfo archiveFolder = userFolders.Values.FirstOrDefault(f => f.FolderItem.Type == WebAccessFolderType.Archive);
            if (archiveFolder == null || !archiveFolder.FolderPathAvailable)
            {
                return;
            }

            string languageCode = LanguageHelper.GetAndMapCookieLang();
            foreach (string subfolderName in FolderHelper.GetAll7ArchiveSubfolderNames())
            {
                string resolvedPath = Path.Combine(archiveFolder.ResolvedPath, subfolderName);
                if (!Directory.Exists(resolvedPath))
                {
                    continue;
                }

                var folderItem = new WebAccessFolderItem(subfolderName, subfolderName, Path.Combine(archiveFolder.FolderItem.Path, subfolderName), WebAccessFolderType.ArchiveSubfolder);
                userFolders[subfolderName] = new UserFolderWithAdditionalInfo(folderItem)
                {
                    FolderAvailabilityResult = new FolderAvailabilityChecker(resolvedPath, null, languageCode).CheckFolderAvailability()
                };
            }
        }
    }
}
