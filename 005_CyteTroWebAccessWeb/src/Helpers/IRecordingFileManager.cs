/*
 * Public counterpart of the dictation file repository. Creating, finishing, cancelling and
 * recovering a dictation each take an IRecordingInformationManager per call instead of only a
 * session ID. The size call is GetAudioFileSize, and the file-name metadata call also stores the
 * metadata. There are no members here for writing dictation properties or locating WAV data in a
 * chunk.
 */
using CyteTro.Service.Logic.Audio;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;

namespace CyteTro.WebAccess.Web.Helpers
{
    public interface IRecordingFileManager
    {
        /// <summary>
        /// The information manager is supplied by the caller, so each call can use a different
        /// settings handler.
        /// </summary>
        Dictation CreateNewDictation(string sessionID, IRecordingInformationManager recordingInformationManager);
        void AppendChunk(byte[] data, long recordingBytePosition, bool insert, string sessionID);
        System.IO.Stream GetContentStream(long offset);
        long GetAudioFileSize();

        void FinishPrecheck(string sessionID);

        void FinishOrSuspend(FinishOrSuspendParams finishOrSuspendParams, IRecordingInformationManager recordingInformationManager);
        FinalizeUploadDictationResult FinishedPoll(string dictationID);
        void CancelRecording(string sessionID, IRecordingInformationManager recordingInformationManager);
        bool IsRecoveryAvailableForUser();
        PrepareRecoveryRes PrepareRecoveryDictation();
        Dictation RecoveryDictation(string sessionID, IRecordingInformationManager recordingInformationManager);

        void CopyFileToContiuneRecording(CopyFileToContiuneRecordingParams copyFileToContiuneRecordingParams);

        bool FileCopiedPoll();
        /// <summary>
        /// updateWithFilesequence defaults to false, so callers that omit it get the default
        /// behaviour.
        /// </summary>
        string GetAndStoreDictationFileNameMetadata(bool updateWithFilesequence = false);
        void FinishAsNewDictation(FinishOrSuspendParams finishOrSuspendParams, IRecordingInformationManager recordingInformationManager);

        /// <summary>
        /// Read-only here; the interface gives callers no way to set the path.
        /// </summary>
        String SettingsXmlFilePath { get; }
    }
}
