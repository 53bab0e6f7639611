/*
 * Keeps a per-user dictation settings XML file, whose path comes from the recording file manager,
 * and reads dictation properties through the dictation property controller. CreateSettingsFile
 * writes the embedded standard dictation template only when that file is missing. When it does, it
 * also resets the metadata file sequence to "0001" and stamps the creation time and author.
 * ReadSettingsFile always calls CreateSettingsFile first, so it never loads a missing file. It
 * then reloads the properties, overwrites the author and saves. The remaining methods copy the
 * settings file elsewhere or open another dictation file's properties.
 */
using System.IO;
using CyteTro.Core.Web;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using CyteTro.WebAccess.Web.InfoProvider;

namespace CyteTro.WebAccess.Web.Helpers
{
    public class EnterpriseWebRecordingInformationManager : IRecordingInformationManager
    {
        private MetadataHelper _metadataHelper;
        private UserInformationProvider _userInfoProvider;
        private IDictationPropertyControl _dictPropController;
        private string _userName;
        private IRecordingFileManager _recordingFileManager;

        public EnterpriseWebRecordingInformationManager(MetadataHelper metadataHelper, IRecordingFileManager recordingFileManager)
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(EnterpriseWebRecordingInformationManager), nameof(EnterpriseWebRecordingInformationManager));
            _metadataHelper = metadataHelper;
            // The user information provider and the property controller come from OF, while the
            // metadata helper and file manager are passed in by the caller.
            _userInfoProvider = OF.GetInstance<UserInformationProvider>();
            _dictPropController = OF.GetInstance<DictationPropertyControl>();
            _recordingFileManager = recordingFileManager;
        }

        #region Create & Read Settings File
        public void CreateSettingsFile()
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(EnterpriseWebRecordingInformationManager), nameof(CreateSettingsFile));
            if (!DirectoryHelper.CommonFastFileExists(_recordingFileManager.SettingsXmlFilePath))
            {
                // The file sequence is reset only when a new settings file is created, so
                // numbering restarts together with the settings file.
                _metadataHelper.SetValue(MetadataHelper.FilesequenceMetadata, "0001");
                File.WriteAllBytes(_recordingFileManager.SettingsXmlFilePath, Properties.Resources.standard_dictation_xml);
                IDictationProperty dictProp = _dictPropController.GetDictationProperty(_recordingFileManager.SettingsXmlFilePath);
                // CreationDateTime holds the provider's offset-adjusted UTC time, not the server's
                // local time.
                dictProp.SetCustomProperty("CreationDateTime", _userInfoProvider.UtcNowWithTimezoneOffset);
                dictProp.Author = _userInfoProvider.UserID;
                dictProp.SaveDictationProperties();
            }
        }

        public IDictationProperty ReadSettingsFile(bool updateCreated = false)
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(EnterpriseWebRecordingInformationManager), nameof(ReadSettingsFile));
            CreateSettingsFile();
            IDictationProperty result = null;
            ((DictationPropertyControl)_dictPropController).GetDictationProperty(_recordingFileManager.SettingsXmlFilePath, ref result, false);
            // Author is overwritten with the current user ID on every read, and the save below
            // runs even when updateCreated is false, so each read also rewrites the settings file.
            result.Author = _userInfoProvider.UserID;
            if (updateCreated)
            {
                // With updateCreated set, the creation stamp is moved to now, replacing the value
                // written when the file was created.
                result.SetCustomProperty("CreationDateTime", _userInfoProvider.UtcNowWithTimezoneOffset);
            }
            result.SaveDictationProperties();
            return result;
        }
        #endregion

        #region Other File Operations

        public void CopySettingsFileToDestination(string domainUserName, string destinationFilePath)
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(EnterpriseWebRecordingInformationManager), nameof(CopySettingsFileToDestination));

            _userName = domainUserName;
            // The source is always the settings file path of the recording file manager, and only
            // the destination varies.
            DirectoryHelper.copyFile(_recordingFileManager.SettingsXmlFilePath, destinationFilePath);
        }

        public IDictationProperty ReadDictationProperties(string dictationFilePath)
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(EnterpriseWebRecordingInformationManager), nameof(ReadDictationProperties));

            //We need IDictationProperty only for reading purpose. Not for updating it.
            return _dictPropController.GetDictationProperty(dictationFilePath);
        }

        #endregion
    }
}
