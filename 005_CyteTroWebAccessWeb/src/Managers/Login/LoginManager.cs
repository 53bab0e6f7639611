using System;
using System.IO;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Licensing;
using CyteTro.WebAccess.Web.Models;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Models;
using Zentevik.GALNENIA.SpeechExec.Shared;

namespace CyteTro.WebAccess.Web.Managers.Login
{
    /// <summary>
    /// Logs a Windows user in with a SEE role: reads the user's settings from the SEE root, stores
    /// them in the session and takes a licence seat for the session. Each failure is a
    /// LoginException; after a failure the session holds no user.
    /// </summary>
    public class LoginManager
    {
        private readonly LoginParams _loginParams;

        public LoginManager(LoginParams loginParams)
        {
            _loginParams = loginParams;
        }

        public void LogInUserAndStoreSettingsInSession(string windowsUserName, string friendlyName, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter(nameof(LoginManager), nameof(LogInUserAndStoreSettingsInSession), "user: {0}, role: {1}", windowsUserName, role);

            WebAccessConfigurationSettings config = OF.GetInstance<WebAccessConfigurationSettings>();

            var settingRetriever = new UserAndGroupSettingRetriever();
            settingRetriever.Initialize(config.SEERootDirectory, windowsUserName, role);
            UserSettingForSession settings = settingRetriever.GetSettingsForSession();

            StoreSettingsInSession(windowsUserName, friendlyName, settings);
            UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();

            try
            {
                userInfo.WebLicenseClient = RequestLicense(userInfo);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                userInfo.Logout();
                throw new LoginLicenseRequestFailedException(ex);
            }
        }

        /// <summary>
        /// Puts the user and the settings read from the SEE root into the session. This takes no
        /// licence seat: each guarded request asks for one (SessionBasedAuthorize).
        /// </summary>
        public void StoreSettingsInSession(string windowsUserName, string friendlyName, UserSettingForSession settings)
        {
            Trace.LogEnter(nameof(LoginManager), nameof(StoreSettingsInSession));

            UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();

            userInfo.UserID = windowsUserName;
            userInfo.UserFriendlyName = friendlyName;
            userInfo.Role = settings.Role;
            userInfo.UserFolders = settings.UserFolders;
            userInfo.AutoBackspace = settings.AutoBackspaceEnabled ? settings.AutoBackspaceValue : 0;
            userInfo.WindingSpeed = settings.WindingSpeed;
            userInfo.IsSpeechServiceEnabled = settings.IsSpeechServiceEnabled;
            userInfo.SpeechServiceURL = settings.SpeechServiceURL;
            userInfo.TSIsEnabled = settings.IsTranscriptionServiceEnabled;
            userInfo.TSIsMultiSpeakerEnabled = settings.IsTranscriptionServiceMultiSpeakerEnabled;
            userInfo.SRIsEnabled = settings.IsSpeechRecognitionEnabled;
            userInfo.AllowedSRLanguages = settings.AllowedSRLanguages;
            userInfo.MoveDictationsToArchive = settings.MoveDictationsToArchiveWhenFinishTranscription;

            CreateUserFolders(userInfo);
        }

        /// <summary>
        /// Asks the licence server for a seat for this session; a refusal throws. A client that
        /// was refused frees whatever it may hold.
        /// </summary>
        private WebLicenseClientWebAccess RequestLicense(UserInformationProvider userInfo)
        {
            Trace.LogEnter(nameof(LoginManager), nameof(RequestLicense));

            var webLicenseClient = new WebLicenseClientWebAccess(new IISUserInfoForWebLicence
            {
                IISSessionID = _loginParams.SessionID,
                ADUserDomain = new HttpContextADUserInfoProvider().GetDomainName(),
                ADUserName = userInfo.UserID
            }, userInfo.GetEnterpriseClientRoleForUser());

            try
            {
                webLicenseClient.RequestLicense();
            }
            catch
            {
                webLicenseClient.FreeLicense();
                throw;
            }

            return webLicenseClient;
        }

        /// <summary>
        /// The user's web recording folder and the history folder are made if missing. A failure
        /// is only logged: the login stands, and the recorder reports the error when it is used.
        /// </summary>
        private void CreateUserFolders(UserInformationProvider userInfo)
        {
            try
            {
                Directory.CreateDirectory(userInfo.RecordingRootPathForUser);
                Directory.CreateDirectory(userInfo.DictationHistoryPath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
    }
}
