using System.Collections.Generic;
using System.IO;
using Zentevik.GALNENIA.SpeechExec;
using CyteTro.WebAccess.Web.Models;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// The recorder files when an existing dictation is continued (RecordingContinue). The
    /// recording is the same as for a new dictation, but its settings are the dictation's own XML
    /// (copied by CopyFileToContiuneRecording into ContinueDictationProperties.xml, which goes with
    /// the recording), finishing writes the dictation back where it came from, and cancelling
    /// returns the dictation to its suspended recording.
    /// </summary>
    public class EnterpriseWebContinueRecordingFileManager : EnterpriseWebRecordingFileManager
    {
        public EnterpriseWebContinueRecordingFileManager(MetadataHelper metadataHelper)
            : base(metadataHelper)
        {
            Trace.LogEnter("EnterpriseWebContinueRecordingFileManager", "EnterpriseWebContinueRecordingFileManager");
        }

        public override string SettingsXmlFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(UserInfoProvider.RecordingRootPath, UserName, "ContinueDictationProperties.xml");
                }

                return Path.Combine(UserInfoProvider.RecordingRootPathForUser, "ContinueDictationProperties.xml");
            }
        }

        protected override List<string> FilePaths
        {
            get
            {
                List<string> filePaths = base.FilePaths;
                filePaths.Add(SettingsXmlFilePath);
                return filePaths;
            }
        }

        public override void FinishOrSuspend(FinishOrSuspendParams finishOrSuspendParams, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebContinueRecordingFileManager", "FinishOrSuspend");

            FinishIntoDictationFolder(finishOrSuspendParams, recordingInformationManager, null);
        }

        public override void CancelRecording(string sessionID, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebContinueRecordingFileManager", "CancelRecording");

            CheckOriginalFile(sessionID);

            // A dictation changed or removed by someone else since the copy is left as it is.
            UserFolderWithAdditionalInfo dictationFolder;
            if (UserInfoProvider.UserFolders.TryGetValue(MetadataHelper.GetValue(MetadataHelper.DirectoryIDMetadata) ?? "", out dictationFolder)
                && dictationFolder.FolderPathAvailable)
            {
                string dictationFilePath = Path.Combine(dictationFolder.ResolvedPath, MetadataHelper.GetValue(MetadataHelper.HierarchyMetadata) ?? "",
                    MetadataHelper.GetValue(MetadataHelper.FilenameMetadata) ?? "");
                if (!IsDictationChangedSinceCopy(dictationFilePath))
                {
                    ReturnDictationToSuspendedRecording(dictationFilePath);
                }
            }

            DeleteRecordingData();
        }
    }
}
