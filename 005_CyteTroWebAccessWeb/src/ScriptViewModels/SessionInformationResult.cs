/*
 * Operation result carrying per-session settings; the unit of each number is in its name, as in
 * AutoBackspaceMs, SessionTimeoutInMinutes and AutoRefreshTimeInSeconds.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SessionInformationResult : OperationResponseResult
    {
        public bool TSIsEnabled;
        public int AutoRefreshTimeInSeconds;
        public bool IsAuthor;
        public int AutoBackspaceMs;
        public double WindingSpeed;
        public int SessionTimeoutInMinutes;
        public bool DevMode;
        public bool SRIsEnabled;
        public string LinkLocalServiceInstaller;
        public int[] FootControlButtons;
        public bool IsUnreadEnabled;
        public bool ReminderAndCounterEnabled;
        public bool SoundNotificationEnabled;
        /// <summary>
        /// Holds the regular expression as plain text; nothing here compiles or checks it.
        /// </summary>
        public string ValidateNewAudioFileNameRegExp;
        public string SessionID;
        public string OnlineHelpUrl;
    }
}
