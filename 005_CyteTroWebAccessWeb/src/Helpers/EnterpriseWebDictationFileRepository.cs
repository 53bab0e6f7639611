using System;
using System.IO;
using System.Text;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Core.Web;
using CyteTro.Service.Logic.Audio;
using CyteTro.Service.Logic.Helpers;
using CyteTro.WebAccess.Web.ScriptViewModels;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// The web recorder's file repository: the recording files of EnterpriseWebRecordingFileManager
    /// together with the dictation settings of EnterpriseWebRecordingInformationManager, which share
    /// one metadata store.
    /// </summary>
    internal class EnterpriseWebDictationFileRepository : IDictationFileRepository
    {
        private readonly MetadataHelper _metadataHelper;
        private readonly EnterpriseWebRecordingFileManager _recordingFileManager;
        private readonly IRecordingInformationManager _recordingInformationManager;

        public EnterpriseWebDictationFileRepository(MetadataHelper metadataHelper, EnterpriseWebRecordingFileManager recordingFileManager)
        {
            Trace.LogEnter("EnterpriseWebDictationFileRepository", "EnterpriseWebDictationFileRepository");

            _metadataHelper = metadataHelper;
            _recordingFileManager = recordingFileManager;
            _recordingInformationManager = new EnterpriseWebRecordingInformationManager(metadataHelper, recordingFileManager);
        }

        public Dictation CreateNewDictation(string sessionID)
        {
            return _recordingFileManager.CreateNewDictation(sessionID, _recordingInformationManager);
        }

        public void AppendChunk(byte[] data, long recordingBytePosition, bool insert, string sessionID)
        {
            _recordingFileManager.AppendChunk(data, recordingBytePosition, insert, sessionID);
        }

        public void FinishPrecheck(string sessionID)
        {
            _recordingFileManager.FinishPrecheck(sessionID);
        }

        public void FinishOrSuspend(FinishOrSuspendParams finishOrSuspendParams)
        {
            _recordingFileManager.FinishOrSuspend(finishOrSuspendParams, _recordingInformationManager);
        }

        public FinalizeUploadDictationResult FinishedPoll(string dictationID)
        {
            return _recordingFileManager.FinishedPoll(dictationID);
        }

        public Stream GetContentStream(long offset)
        {
            return _recordingFileManager.GetContentStream(offset);
        }

        public void Cancel(string sessionID)
        {
            _recordingFileManager.CancelRecording(sessionID, _recordingInformationManager);
        }

        public long GetFileSize()
        {
            return _recordingFileManager.GetAudioFileSize();
        }

        public Dictation RecoveryDictation(string sessionID)
        {
            return _recordingFileManager.RecoveryDictation(sessionID, _recordingInformationManager);
        }

        public PrepareRecoveryRes PrepareRecoveryDictation()
        {
            return _recordingFileManager.PrepareRecoveryDictation();
        }

        /// <summary>
        /// Saves the properties entered in the recorder into the settings XML of the recording, so
        /// the finished dictation gets them. Fields the form did not post (null) stay as they are;
        /// priority is 10 when set and 0 otherwise. A new file name is kept in the metadata, with
        /// ".wav" added when it has another extension or none.
        /// </summary>
        public void WriteDictationPropertiesToXML(ChangePropertiesRequest request)
        {
            Trace.LogEnter("EnterpriseWebDictationFileRepository", "WriteDictationPropertiesToXML");

            if (!string.IsNullOrEmpty(request.filename))
            {
                OF.GetInstance<DictationFileNameHelper>().ValidateNewAudioFileName(request.filename);
            }

            IDictationProperty settings = _recordingInformationManager.ReadSettingsFile();
            if (request.title != null) settings.Title = request.title;
            if (request.worktype != null) settings.Worktype = request.worktype;
            if (request.category != null) settings.Category = request.category;
            if (request.department != null) settings.Department = request.department;
            if (request.keyword != null) settings.Keyword = request.keyword;
            if (request.barcode != null) settings.Barcode = request.barcode;
            if (request.comment != null) settings.Comment = request.comment;
            if (request.custom1 != null) settings.Custom1 = request.custom1;
            if (request.custom2 != null) settings.Custom2 = request.custom2;
            if (request.custom3 != null) settings.Custom3 = request.custom3;
            if (request.custom4 != null) settings.Custom4 = request.custom4;
            if (request.custom5 != null) settings.Custom5 = request.custom5;
            settings.Priority = request.priority ? 10 : 0;
            settings.SaveDictationProperties();

            if (!string.IsNullOrEmpty(request.filename))
            {
                _metadataHelper.SetValue(MetadataHelper.FilenameMetadata, EnterpriseWebRecordingFileManager.WithWavExtension(request.filename));
            }
        }

        public bool IsRecoveryAvailableForUser()
        {
            return _recordingFileManager.IsRecoveryAvailableForUser();
        }

        /// <summary>
        /// Finds the "data" chunk in the first bytes of a WAV file: where its audio starts and how
        /// long the chunk header says it is. Throws when the bytes hold no RIFF/WAVE header with a
        /// data chunk.
        /// </summary>
        public WavDataPositionAndLength GetDataPositionAndLengthInWavChunk(byte[] chunkData)
        {
            return FindWavDataChunk(chunkData);
        }

        internal static WavDataPositionAndLength FindWavDataChunk(byte[] chunkData)
        {
            if (chunkData == null || chunkData.Length < 12
                || Encoding.ASCII.GetString(chunkData, 0, 4) != "RIFF" || Encoding.ASCII.GetString(chunkData, 8, 4) != "WAVE")
            {
                throw new InvalidDataException("No RIFF/WAVE header.");
            }

            // Sub-chunks follow the 12-byte RIFF header: 4 bytes ID, 4 bytes size (little-endian),
            // then the content, padded to an even length.
            long position = 12;
            while (position + 8 <= chunkData.Length)
            {
                string id = Encoding.ASCII.GetString(chunkData, (int)position, 4);
                uint size = BitConverter.ToUInt32(chunkData, (int)position + 4);
                if (id == "data")
                {
                    return new WavDataPositionAndLength { Position = (int)position + 8, Length = (int)size };
                }

                position += 8L + size + (size & 1);
            }

            throw new InvalidDataException("No data chunk found in the WAV header.");
        }

        public void CopyFileToContiuneRecording(CopyFileToContiuneRecordingParams copyFileToContiuneRecordingParams)
        {
            _recordingFileManager.CopyFileToContiuneRecording(copyFileToContiuneRecordingParams);
        }

        public bool FileCopiedPoll()
        {
            return _recordingFileManager.FileCopiedPoll();
        }

        public string GetDictationFileNameMetadata()
        {
            return _recordingFileManager.GetAndStoreDictationFileNameMetadata();
        }

        public void FinishAsNewDictation(FinishOrSuspendParams finishOrSuspendParams)
        {
            _recordingFileManager.FinishAsNewDictation(finishOrSuspendParams, _recordingInformationManager);
        }
    }
}
