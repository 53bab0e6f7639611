/*
 * Internal contract for keeping a recorded dictation as files, keyed by session ID. It covers
 * creating or recovering a dictation, appending audio chunks, prechecking and finishing or
 * suspending, and copying a file to continue recording. FinishedPoll and FileCopiedPoll return the
 * outcome of the finish and copy calls.
 */
using CyteTro.WebAccess.Web.ScriptViewModels;

namespace CyteTro.WebAccess.Web.Helpers
{
    internal interface IDictationFileRepository
    {
        Dictation CreateNewDictation(string sessionID);
        /// <summary>
        /// recordingBytePosition is a long byte offset into the recording, and insert is passed
        /// with each chunk.
        /// </summary>
        void AppendChunk(byte[] data, long recordingBytePosition, bool insert, string sessionID);

        void FinishPrecheck(string sessionID);
        void FinishOrSuspend(FinishOrSuspendParams finishOrSuspendParams);

        FinalizeUploadDictationResult FinishedPoll(string dictationID);
        System.IO.Stream GetContentStream(long offset);
        void Cancel(string sessionID);
        long GetFileSize();
        Dictation RecoveryDictation(string sessionID);
        PrepareRecoveryRes PrepareRecoveryDictation();
        void WriteDictationPropertiesToXML(ChangePropertiesRequest request);
        bool IsRecoveryAvailableForUser();
        /// <summary>
        /// Takes raw chunk bytes and returns the position and length of the WAV data within them.
        /// </summary>
        CyteTro.Service.Logic.Audio.WavDataPositionAndLength GetDataPositionAndLengthInWavChunk(byte[] chunkData);
        void CopyFileToContiuneRecording(CopyFileToContiuneRecordingParams copyFileToContiuneRecordingParams);
        bool FileCopiedPoll();
        string GetDictationFileNameMetadata();

        void FinishAsNewDictation(FinishOrSuspendParams finishOrSuspendParams);
    }
}
