/*
 * Keeps a user's in-progress web recording as working files in a per-user folder and turns it into
 * a finished dictation. A new recording starts as original.wav holding only a 16 kHz WAV header.
 * AppendChunk hands incoming audio to AudioFileManager, which writes it to the append file, and
 * saves its chunk list in the chunks file. GetContentStream and the size and recovery methods
 * rebuild the audio from those three files. Finishing merges them into complete.wav, copies it and
 * the settings XML into the target folder under a temporary name, fixes the properties, renames,
 * reports to the back end and deletes the working files; session ownership, progress, names and
 * errors live in MetadataHelper entries that the poll methods read.
 */
using Newtonsoft.Json;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Types;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Models;
using CyteTro.WebAccess.Web.Resources;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Implements IRecordingFileManager on files. Calls that take a sessionID are accepted only
    /// from the session stored as LastDMSessionId, through CheckOriginalFile. The background entry
    /// points (FinishOrSuspend, CopyFileToContiuneRecording, FinishIntoDictationFolder) set
    /// UserName first, which switches all five path properties from RecordingRootPathForUser to
    /// RecordingRootPath plus that name.
    /// </summary>
    public class EnterpriseWebRecordingFileManager : IRecordingFileManager
    {
        /// <summary>
        /// Buffer size for both copy loops. At 16 kHz, 16-bit mono, audio runs at 32000 bytes a
        /// second, so 480000 bytes is 15 seconds.
        /// </summary>
        private const int ChunkSize = 480000;
        protected readonly MetadataHelper MetadataHelper;
        protected readonly UserInformationProvider UserInfoProvider;

        /// <summary>
        /// Null or empty until a background entry point sets it. Once it is set, the paths and the
        /// generated file name use it instead of the provider's current user.
        /// </summary>
        protected string UserName;

        /// <summary>
        /// Its existence marks a recording as in progress: CheckOriginalFile,
        /// IsRecoveryAvailableForUser, FinishedPoll and the error handling all test for it. For a
        /// continued recording it also holds the copied audio.
        /// </summary>
        protected string OriginalAudioFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(UserInfoProvider.RecordingRootPath, UserName, "original.wav");
                }

                return Path.Combine(UserInfoProvider.RecordingRootPathForUser, "original.wav");
            }
        }

        /// <summary>
        /// Text file holding the chunk list saved by AppendChunk. AudioFileManager needs it to lay
        /// the append file's data over the original, and it is rewritten in full on each append.
        /// </summary>
        protected string ChunksFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(UserInfoProvider.RecordingRootPath, UserName, "chunks");
                }

                return Path.Combine(UserInfoProvider.RecordingRootPathForUser, "chunks");
            }
        }

        /// <summary>
        /// Receives all audio written through AppendChunk. In this class it is only ever written in
        /// FileMode.Append, so earlier bytes in it never move.
        /// </summary>
        protected string AppendFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(UserInfoProvider.RecordingRootPath, UserName, "append");
                }

                return Path.Combine(UserInfoProvider.RecordingRootPathForUser, "append");
            }
        }

        /// <summary>
        /// Output of WriteCompleteAudioFile: the merged audio with correct header sizes. When
        /// finishing, it is copied into the target folder.
        /// </summary>
        protected string CompleteAudioFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(UserInfoProvider.RecordingRootPath, UserName, "complete.wav");
                }

                return Path.Combine(UserInfoProvider.RecordingRootPathForUser, "complete.wav");
            }
        }

        /// <summary>
        /// Settings XML of the recording. It is not in FilePaths, so DeleteRecordingData and the
        /// failed-copy cleanup leave it on disk.
        /// </summary>
        public virtual string SettingsXmlFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(UserInfoProvider.RecordingRootPath, UserName, "LastKnownDictationProperties.xml");
                }

                return Path.Combine(UserInfoProvider.RecordingRootPathForUser, "LastKnownDictationProperties.xml");
            }
        }

        /// <summary>
        /// The four working files that the cleanup paths delete. The list is rebuilt on each get,
        /// so it follows a UserName set later.
        /// </summary>
        protected virtual List<string> FilePaths
        {
            get { return new List<string>() { AppendFilePath, ChunksFilePath, OriginalAudioFilePath, CompleteAudioFilePath }; }
        }

        /// <summary>
        /// Only stores the helper and fetches UserInformationProvider from OF. No file is touched
        /// until a method runs.
        /// </summary>
        public EnterpriseWebRecordingFileManager(MetadataHelper metadataHelper)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "EnterpriseWebRecordingFileManager");

            MetadataHelper = metadataHelper;

            UserInfoProvider = OF.GetInstance<UserInformationProvider>();
        }

        /// <summary>
        /// Starts a recording and returns its view model, with the name rebuilt from the file
        /// sequence and the new ID set. The current time is stored as the player-open start.
        /// </summary>
        public Dictation CreateNewDictation(string sessionID, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "CreateNewDictation");

            // The file is created first, so a second start throws before any settings are read.
            string id = CreateNewAudio(sessionID);
            IDictationProperty settings = recordingInformationManager.ReadSettingsFile(true);
            Dictation dictation = MapDictInfoToScriptViewModelsDictation(settings, true);
            dictation.ID = id;
            UserInfoProvider.PlayerOpenBeginTimeUtc = UserInfoProvider.UtcNowWithTimezoneOffset;

            return dictation;
        }

        /// <summary>
        /// Creates original.wav holding only a 16 kHz header, then records the session as owner and
        /// a fresh GUID as DictationID. An existing file stops it with the localized message.
        /// FileMode.CreateNew would also refuse an existing file.
        /// </summary>
        protected string CreateNewAudio(string sessionID)
        {
            string id = Guid.NewGuid().ToString();

            if (DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                throw new Exception(Strings.InprogressDictationAlreadyExists);
            }

            using (var stream = new FileStream(OriginalAudioFilePath, FileMode.CreateNew, FileAccess.Write))
            {
                OF.GetInstance<IPCMWAVHeaderWriter, PCMWAVHeaderWriter>().WriteWavHeader(stream, 16000);
            }

            // From here on only this session may append, finish or cancel, until RecoveryDictation
            // hands the recording to another session.
            MetadataHelper.SetValue("LastDMSessionId", sessionID);
            MetadataHelper.SetValue("DictationID", id);

            return id;
        }

        /// <summary>
        /// Copies the settings fields one to one; only Name and CreateDate are derived. With
        /// newDictation true, the name is rebuilt from Filesequence and overwrites the stored
        /// Filename.
        /// </summary>
        private Dictation MapDictInfoToScriptViewModelsDictation(IDictationProperty dictationInformation, bool newDictation = false)
        {
            Trace.LogEnter("EnterpriseWebDictationFileRepository", "MapDictInfoToScriptViewModelsDictation");
            var dateHelper = OF.GetInstance<DictationHelper>();

            return new Dictation
            {
                Name = GetAndStoreDictationFileNameMetadata(newDictation),
                Author = dictationInformation.Author,
                Category = dictationInformation.Category,
                Comment = dictationInformation.Comment,
                CreateDate = dateHelper.FormatDate(dictationInformation.CreationDateTime),
                Custom1 = dictationInformation.Custom1,
                Custom2 = dictationInformation.Custom2,
                Custom3 = dictationInformation.Custom3,
                Custom4 = dictationInformation.Custom4,
                Custom5 = dictationInformation.Custom5,
                Department = dictationInformation.Department,
                Title = dictationInformation.Title,
                Worktype = dictationInformation.Worktype,
                Keyword = dictationInformation.Keyword,
                DPMBarcode = dictationInformation.Barcode,
                Priority = dictationInformation.Priority,
            };
        }

        /// <summary>
        /// Resolves the name as GetDictationFileNameMetadata does and stores it as Filename, so the
        /// later finish steps read the same name.
        /// </summary>
        public string GetAndStoreDictationFileNameMetadata(bool updateWithFilesequence = false)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "GetAndStoreDictationFileNameMetadata");

            string value = GetDictationFileNameMetadata(updateWithFilesequence);
            MetadataHelper.SetValue("Filename", value);

            return value;
        }

        /// <summary>
        /// Keeps a stored Filename unless told to regenerate it or none is stored. The generated
        /// form is user_sequence.wav: user u1 with Filesequence 0007 gives u1_0007.wav, and a
        /// missing Filesequence gives u1_.wav.
        /// </summary>
        public string GetDictationFileNameMetadata(bool updateWithFilesequence)
        {
            string value = MetadataHelper.GetValue("Filename");
            if (updateWithFilesequence || String.IsNullOrEmpty(value))
            {
                string username = UserName ?? UserInfoProvider.UserID;
                string filesequence = MetadataHelper.GetValue("Filesequence");
                value = username + "_" + filesequence + ".wav";
            }

            return value;
        }

        public void AppendChunk(byte[] data, long recordingBytePosition, bool insert, string sessionID)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "AppendChunk");
            // Stops before any file is opened when there is no recording or another session owns
            // it.
            CheckOriginalFile(sessionID);

            // A null list means nothing was appended yet, and AudioFileManager starts from the
            // original alone.
            SortedList<long, ChunkInfo> chunks = null;
            if (DirectoryHelper.CommonFastFileExists(ChunksFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                chunks = ReadChunks();
            }

            using (FileStream audioFileStream = OpenFileForRead(OriginalAudioFilePath))
            {
                using (FileStream appendFileStream = new FileStream(AppendFilePath, FileMode.Append, FileAccess.Write))
                {
                    // Recording positions count from the start of the audio data, and the header
                    // size turns them into file positions. Two seconds in is byte 64000, which
                    // becomes 64044 with the 44-byte header.
                    AudioFileManager manager = new AudioFileManager(audioFileStream, appendFileStream, chunks)
                    {
                        Position = recordingBytePosition + PCMWAVHeaderWriter.HeaderSize
                    };

                    // Whether data overwrites or is inserted at the position is left to
                    // AudioFileManager, which also updates ChunkInfos.
                    manager.Write(data, insert);

                    // The old list is deleted and the whole updated list written with
                    // FileMode.Create. After a successful call the file holds exactly
                    // manager.ChunkInfos.
                    DirectoryHelper.deleteFile(ChunksFilePath);
                    using (var outputStream = new FileStream(ChunksFilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (var outputStreamWriter = new StreamWriter(outputStream))
                        {
                            var chunkInfoPersister = new ChunkListPersister();
                            var chunkInfoString = chunkInfoPersister.SaveToString(manager.ChunkInfos);
                            outputStreamWriter.Write(chunkInfoString);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Guards the session-bound operations. It throws RecorderGoneException when original.wav
        /// is missing. It throws RecorderConflictException when LastDMSessionId holds a session
        /// other than the caller's.
        /// </summary>
        protected void CheckOriginalFile(string sessionID)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "CheckOriginalFile");

            if (!DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                throw new Exceptions.RecorderGoneException();
            }

            if (MetadataHelper.GetValue("LastDMSessionId") != sessionID)
            {
                throw new Exceptions.RecorderConflictException();
            }
        }

        /// <summary>
        /// Loads the list saved by AppendChunk. The caller checks first that the file exists,
        /// because OpenFileForRead uses FileMode.Open.
        /// </summary>
        protected SortedList<long, ChunkInfo> ReadChunks()
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "ReadChunks");

            SortedList<long, ChunkInfo> chunks;
            using (var inputStream = OpenFileForRead(ChunksFilePath))
            {
                using (var inputReader = new StreamReader(inputStream))
                {
                    var chunkInfoString = inputReader.ReadToEnd();
                    var chunkInfoPersister = new ChunkListPersister();
                    chunks = chunkInfoPersister.LoadFromString(chunkInfoString);
                }
            }

            return chunks;
        }

        /// <summary>
        /// Returns null when there is no recording. With an append file, the original, append and
        /// (if present) chunks files are combined in CombinedStreamWithSeek; otherwise the original
        /// file stream is returned. The caller owns the returned stream and must dispose it. An
        /// offset of 0 or less leaves the position at the start.
        /// </summary>
        public Stream GetContentStream(long offset)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "GetContentStream");

            if (!DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                return null;
            }

            Stream audioStream;
            if (DirectoryHelper.CommonFastFileExists(AppendFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                Stream chunksStream = DirectoryHelper.CommonFastFileExists(ChunksFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch) ? OpenFileForRead(ChunksFilePath) : null;
                audioStream = new CombinedStreamWithSeek(OpenFileForRead(OriginalAudioFilePath), OpenFileForRead(AppendFilePath), chunksStream);
            }
            else
            {
                audioStream = OpenFileForRead(OriginalAudioFilePath);
            }

            if (offset > 0)
            {
                audioStream.Seek(offset, SeekOrigin.Begin);
            }

            return audioStream;
        }

        /// <summary>
        /// Returns the length as AudioFileManager reports it, header included. The other callers
        /// subtract PCMWAVHeaderWriter.HeaderSize from the same value to get audio bytes.
        /// </summary>
        public long GetAudioFileSize()
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "GetAudioFileSize");

            using (var audioStream = OpenFileForRead(OriginalAudioFilePath))
            {
                return InternalGetFileSize(audioStream);
            }
        }

        private long InternalGetFileSize(Stream audioStream)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "InternalGetFileSize");

            AudioFileManager manager;
            // Chunks are used only when both the append and chunks files exist. If either is
            // missing, the length is that of original.wav alone.
            if (DirectoryHelper.CommonFastFileExists(AppendFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch) && DirectoryHelper.CommonFastFileExists(ChunksFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                var chunks = ReadChunks();

                manager = new AudioFileManager(audioStream, null, chunks);
            }
            else
            {
                manager = new AudioFileManager(audioStream, null, null);
            }

            return manager.AudioLength;
        }

        /// <summary>
        /// Throws FileNotFoundException for a missing file. The default FileShare.Read lets other
        /// readers open the same file at once.
        /// </summary>
        protected FileStream OpenFileForRead(string filePath)
        {
            return new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Runs only the existence and session checks, without touching any file.
        /// </summary>
        public void FinishPrecheck(string sessionID)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "FinishPrecheck");

            CheckOriginalFile(sessionID);
        }

        /// <summary>
        /// Finishes a normal recording into the user's Finished folder. The order matters: merge
        /// into complete.wav, copy under a temp name, set properties on the temp XML, rename, raise
        /// the sequence, report to the back end, then delete the working files. Exceptions are not
        /// rethrown. They end up in metadata for FinishedPoll.
        /// </summary>
        public virtual void FinishOrSuspend(FinishOrSuspendParams finishOrSuspendParams, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "FinishOrSuspend");

            try
            {
                UserName = finishOrSuspendParams.DomainUserName;
                MetadataHelper.UserName = finishOrSuspendParams.DomainUserName;

                // Takes the first folder of type Finished. A missing or unavailable folder raises
                // InvalidDataException, which the catch records as Error.
                var finishedFolder = finishOrSuspendParams.UserFolders.Values.FirstOrDefault(x => x.FolderItem.Type == WebAccessFolderType.Finished);

                if (finishedFolder == null || !finishedFolder.FolderPathAvailable)
                {
                    throw new InvalidDataException();
                }

                string finishFolderPath = finishedFolder.ResolvedPath;

                // Marks the finish as started, so FinishedPoll and PrepareRecoveryDictation see it
                // running. The start time uses the sortable 'u' format.
                MetadataHelper.SetValue("FinishState", FinishState.InProgress.ToString());
                MetadataHelper.SetValue("FinishStartTimeUtc", DateTime.UtcNow.ToString("u"));
                FileStream appendStream = null;
                SortedList<long, ChunkInfo> chunks;
                // Without an append file nothing was recorded beyond original.wav, and the merge
                // runs on it alone. AppendChunk writes the append and chunks files together, so
                // both are read here.
                if (DirectoryHelper.CommonFastFileExists(AppendFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch)
                )
                {
                    chunks = ReadChunks();
                    appendStream = OpenFileForRead(AppendFilePath);
                }
                else
                {
                    appendStream = null;
                    chunks = null;
                }

                int dictationLength;
                try
                {
                    dictationLength = WriteCompleteAudioFile(appendStream, chunks);
                }
                finally
                {
                    // The append stream has to be released before DeleteRecordingData removes the
                    // append file, and also when writing the complete file fails.
                    if (appendStream != null)
                    {
                        appendStream.Dispose();
                    }
                }

                string tempAudioFilePath = CopyDictationToFinishedFolderWithTempName(finishFolderPath, finishOrSuspendParams.DomainUserName, recordingInformationManager);
                // Same expression as the XML path inside
                // CopyDictationToFinishedFolderWithTempName, so it names the settings copy written
                // there.
                string tempXmlFilePath = Path.Combine(finishFolderPath, tempAudioFilePath + ".xml");

                UpdateDictationPropertiesOfCompletedFile(dictationLength, tempXmlFilePath, recordingInformationManager, finishOrSuspendParams);

                // Taken before the rename. RenameDictationToFinalName may store a different,
                // suffixed name when this one is already taken.
                var dictationFileName = MetadataHelper.GetValue("Filename");

                RenameDictationResult renameResult = RenameDictationToFinalName(finishFolderPath, dictationFileName, tempAudioFilePath);

                // Gets the pre-rename name, so the sequence is raised only when the generated name
                // was used unchanged.
                RaiseFileNameSequenceIfNeeded(renameResult.FileNameConflictResolved, dictationFileName);

                // Has to follow the rename, because it reads the XML under the final Filename. Its
                // own errors are logged and swallowed, so a back-end failure still lets the
                // working files be deleted.
                SendDictationToBackEnd(finishFolderPath, recordingInformationManager, finishOrSuspendParams);

                // After this, original.wav is gone, and FinishedPoll answers with the stored
                // Filename.
                DeleteRecordingData();
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "FinishOrSuspend");
                // The error is kept only while the recording still exists. With the files already
                // gone, FinishedPoll would not look at FinishState.
                if (DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
                {
                    MetadataHelper.SetValue("FinishError", ex.Message);
                    MetadataHelper.SetValue("FinishState", FinishState.Error.ToString());
                }
            }
        }

        /// <summary>
        /// Streams the merged audio from position 0, header included, through the buffer into
        /// complete.wav, then rewrites the header sizes. Returns milliseconds: at 32 bytes per
        /// millisecond, 320000 audio bytes give 10000. appendStream and chunks may both be null,
        /// and the caller keeps ownership of appendStream.
        /// </summary>
        protected int WriteCompleteAudioFile(Stream appendStream, SortedList<long, ChunkInfo> chunks)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "WriteCompleteAudioFile");

            int dictationLength = 0;

            using (FileStream audioStream = OpenFileForRead(OriginalAudioFilePath))
            {
                AudioFileManager manager = new AudioFileManager(audioStream, appendStream, chunks)
                {
                    Position = 0
                };
                // Audio bytes without the header. Both the header sizes and the returned length
                // come from this value.
                long audioByteCount = manager.AudioLength - PCMWAVHeaderWriter.HeaderSize;

                using (FileStream fileStream = new FileStream(CompleteAudioFilePath, FileMode.Create, FileAccess.Write))
                {
                    byte[] b = new byte[ChunkSize];
                    while (true)
                    {
                        // A read of 0 marks the end of the merged audio.
                        int readLength = manager.Read(b);
                        if (readLength == 0)
                        {
                            break;
                        }
                        else
                        {
                            fileStream.Write(b, 0, readLength);
                        }
                    }
                    // The recording's header was written with zero sizes; the complete file gets its own.
                    OF.GetInstance<IPCMWAVHeaderWriter, PCMWAVHeaderWriter>().UpdateSizeForWavHeader(fileStream, (uint)audioByteCount);
                    fileStream.Flush();
                    fileStream.Close();
                }

                dictationLength = (int)audioByteCount / 32;
            }

            return dictationLength;
        }

        /// <summary>
        /// Creates the target folder if needed. It then copies complete.wav to a .tmpwav file named
        /// by DirectoryHelper.getTemporaryFileName, and copies the settings beside it with .xml
        /// appended. Either failure is logged with its paths and rethrown to the caller's catch.
        /// Returns the full temp audio path, from which the caller finds the XML and renames.
        /// </summary>
        protected string CopyDictationToFinishedFolderWithTempName(string finishFolderPath, string domainUserName, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "CopyDictationToFinishedFolderWithTempName");

            try
            {
                if (!DirectoryHelper.directoryExists(finishFolderPath))
                {
                    DirectoryHelper.createDirectory(finishFolderPath);
                }
            }
            catch (Exception exception)
            {
                Trace.LogErrorC("Error when creating directory " + finishFolderPath + " for user " + domainUserName);
                Trace.LogErrorC(exception);
                throw;
            }

            string tempFilename = DirectoryHelper.getTemporaryFileName();

            string tempAudioFilePath = Path.Combine(finishFolderPath, tempFilename + ".tmpwav");
            string tempXmlFilePath = Path.Combine(finishFolderPath, tempAudioFilePath + ".xml");
            try
            {
                DirectoryHelper.copyFile(CompleteAudioFilePath, tempAudioFilePath);
                recordingInformationManager.CopySettingsFileToDestination(domainUserName, tempXmlFilePath);
            }
            catch (Exception exception)
            {
                Trace.LogErrorC($"Error when copying files. CompleteAudioFilePath: {CompleteAudioFilePath}, tempAudioFilePath: {tempAudioFilePath}, domainUserName: {domainUserName}, tempXmlFilePath: {tempXmlFilePath}");
                Trace.LogErrorC(exception);
                throw;
            }

            return tempAudioFilePath;
        }

        /// <summary>
        /// Edits the copied XML in the target folder, not the working settings file.
        /// DictationLength is the millisecond count from WriteCompleteAudioFile, and LastModified
        /// is the time carried in the parameters.
        /// </summary>
        protected void UpdateDictationPropertiesOfCompletedFile(int dictationLength, string tempXmlFilePath, IRecordingInformationManager recordingInformationManager, FinishOrSuspendParams finishOrSuspendParams)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "UpdateDictationPropertiesOfCompletedFile");

            IDictationProperty newDictProps = recordingInformationManager.ReadDictationProperties(tempXmlFilePath);
            newDictProps.State = finishOrSuspendParams.DictationState;
            newDictProps.LastUserName = finishOrSuspendParams.DomainUserName;
            newDictProps.SetCustomProperty("DictationLength", dictationLength);
            newDictProps.SetCustomProperty("LastModified", finishOrSuspendParams.UtcNowWithTimezoneOffset);
            newDictProps.SaveDictationProperties();
        }

        /// <summary>
        /// Reads the properties under the final Filename, so it runs after
        /// RenameDictationToFinalName. The duration is the time the recorder was open, not the
        /// audio length: opened at 10:00:00 and finished at 10:02:30.6 gives 150 seconds, the cast
        /// dropping the fraction.
        /// </summary>
        protected void SendDictationToBackEnd(string finishFolderPath, IRecordingInformationManager recordingInformationManager, FinishOrSuspendParams finishOrSuspendParams)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "SendDictationToBackEnd");

            try
            {
                var dictationFileName = MetadataHelper.GetValue("Filename");
                var tempXmlFilePath = Path.Combine(finishFolderPath, dictationFileName + ".xml");
                var dictationProperty = recordingInformationManager.ReadDictationProperties(tempXmlFilePath);
                var recorderOpenBeginTimeUtc = finishOrSuspendParams.RecorderOpenBeginTimeUtc;
                var recorderOpenEndTimeUtc = finishOrSuspendParams.UtcNowWithTimezoneOffset;
                var dictationDurationInSeconds = (int)(recorderOpenEndTimeUtc - recorderOpenBeginTimeUtc).TotalSeconds;

                // Unique ID for Dictation that will be send to BackEnd
                dictationProperty.DictationId = System.Guid.NewGuid().ToString();

                var dictationSubType = DictationSubType.None.ToString();

                BackEndHelper.I.AddDictationInformation(
                    dictationProperty,
                    new WebAccessUserDescriptor(finishOrSuspendParams.DomainUserName, UserRole.BasicUser),
                    recorderOpenBeginTimeUtc,
                    recorderOpenEndTimeUtc,
                    (int)dictationProperty.State,
                    dictationDurationInSeconds,
                    dictationFileName,
                    (int)(dictationProperty.DictationType),
                    dictationSubType);

                // Saved after the back-end call, so the XML keeps the DictationId that was sent.
                dictationProperty.SaveDictationProperties();
            }
            catch (Exception ex)
            {
                // Only logged: a back-end failure does not fail the finish.
                Trace.LogError(ex);
            }
        }

        // Cleanup all Metadata entries related to recodings
        private void DeleteRecodingMetadata()
        {
            // Filename and Filesequence are not cleared. The sequence carries on to the next
            // recording, and Filename still names the last finished dictation for FinishedPoll.
            MetadataHelper.DeleteEntry("FinishState");
            MetadataHelper.DeleteEntry("LastDMSessionId");
            MetadataHelper.DeleteEntry("DictationID");
            MetadataHelper.DeleteEntry("FinishStartTimeUtc");
            MetadataHelper.DeleteEntry("FinishError");
            MetadataHelper.DeleteEntry("CopiedState");
            MetadataHelper.DeleteEntry("OldDictationID");
            MetadataHelper.DeleteEntry("Hierarchy");
            MetadataHelper.DeleteEntry("DirectoryID");
            MetadataHelper.DeleteEntry("DictationState");
            MetadataHelper.DeleteEntry("MainDocumentFileExtension");
            MetadataHelper.DeleteEntry("LastModificationDateTime");
        }

        /// <summary>
        /// Removes the working files first, then the recording metadata. The settings XML stays.
        /// </summary>
        protected void DeleteRecordingData()
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "DeleteRecordingData");

            foreach (string f in FilePaths)
            {
                DirectoryHelper.deleteFile(f);
            }

            DeleteRecodingMetadata();
        }

        /// <summary>
        /// Moves the temp audio and its XML to the final name. A name clash is resolved only when
        /// isNew is true: a suffixed name is chosen, stored as Filename and reported in the result.
        /// With isNew false, the move targets the existing name.
        /// </summary>
        internal RenameDictationResult RenameDictationToFinalName(string finishFolderPath, string dictationFileName, string tempAudioFilePath, bool isNew = true)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "RenameDictationToFinalName");

            string filename = Path.Combine(finishFolderPath, dictationFileName);
            bool conflictresolved = false;
            if (DirectoryHelper.CommonFastFileExists(filename) & isNew)
            {
                dictationFileName = GenerateNewDictationName(finishFolderPath, dictationFileName);
                filename = Path.Combine(finishFolderPath, dictationFileName);
                conflictresolved = true;

                MetadataHelper.SetValue("Filename", dictationFileName);
            }

            DirectoryHelper.moveFile(tempAudioFilePath, filename);
            // Same Path.Combine arguments as in CopyDictationToFinishedFolderWithTempName, so it
            // finds the XML written there.
            DirectoryHelper.moveFile(Path.Combine(finishFolderPath, tempAudioFilePath + ".xml"), filename + ".xml");

            return new RenameDictationResult() { FileNameConflictResolved = conflictresolved };
        }

        /// <summary>
        /// Inserts _0001 to _9999 before the extension and returns the first name not taken. For
        /// u1_0007.wav with u1_0007_0001.wav taken, it returns u1_0007_0002.wav. When all 9999 are
        /// taken, it repeats the search on u1_0007_9999.wav, trying u1_0007_9999_0001.wav onward.
        /// </summary>
        public string GenerateNewDictationName(string finishFolderPath, string dictationFileName)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "GenerateNewDictationName");
            var dictnameWithoutExtension = Path.GetFileNameWithoutExtension(dictationFileName);

            // Find next free filename
            var newFileName = "";

            for (int i = 1; i < 10000; i++)
            {
                newFileName = string.Format("{0}_{1:D4}", dictnameWithoutExtension, i) + Path.GetExtension(dictationFileName);
                if (!DirectoryHelper.CommonFastFileExists(Path.Combine(finishFolderPath, newFileName)))
                {
                    return newFileName;
                }
            }

            return GenerateNewDictationName(finishFolderPath, newFileName);
        }

        /// <summary>
        /// Raises Filesequence only when the final name is the generated one. With no clash, the
        /// name is rebuilt from the current sequence: if u1_0041.wav matches, 0041 becomes 0042.
        /// After a clash, the stored suffixed name is compared with the pre-rename name, they
        /// differ, and the sequence stays. A user-chosen name also leaves it unchanged.
        /// </summary>
        protected void RaiseFileNameSequenceIfNeeded(bool fileNameConflictResolved, string finalDictationFileName)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "RaiseFileNameSequenceIfNeeded");

            if (StringHelper.compare(GetDictationFileNameMetadata(!fileNameConflictResolved), finalDictationFileName, true))
            {
                int sequence;
                // A missing or unparsable value, or 9999, wraps to 1. The result is stored
                // zero-padded to four digits, 7 as 0007.
                if (!int.TryParse(MetadataHelper.GetValue("Filesequence"), out sequence) || sequence == 9999)
                {
                    sequence = 1;
                }
                else
                {
                    sequence++;
                }

                MetadataHelper.SetValue("Filesequence", sequence.ToString("0000"));
            }
        }

        /// <summary>
        /// Answers the client's finish poll from metadata. While original.wav exists, FinishState
        /// decides the answer: Error returns the stored message. DecisionNeeded issues a new
        /// DictationID, keeps the old one as OldDictationID and hands the new one out. Once the
        /// files are gone, success comes with the stored Filename as the dictation name.
        /// </summary>
        public FinalizeUploadDictationResult FinishedPoll(string dictationID)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "FinishedPoll");

            if (DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                var finishState = MetadataHelper.GetValue("FinishState");
                // FinishState must hold a valid name while the recording exists, since Enum.Parse
                // throws on a missing or unknown one.
                FinishState fs = (FinishState)Enum.Parse(typeof(FinishState), finishState);
                string actualDictationID = MetadataHelper.GetValue("DictationID");
                // Finished counts only for the dictation ID the caller is polling. Any other ID falls
                // through to the default result. A finish still in progress answers as Finished,
                // with no name yet, so the client polls again.
                if ((fs == FinishState.Finished && actualDictationID == dictationID) || fs == FinishState.InProgress)
                {
                    return new FinalizeUploadDictationResult() { IsOperationSuccessful = true, DictationName = null, NewDictationID = null };
                }
                else if (fs == FinishState.Error)
                {
                    return new FinalizeUploadDictationResult() { IsOperationSuccessful = false, ErrorDescription = "Finish failed with error: " + MetadataHelper.GetValue("FinishError"), EnglishErrorDescription = null };
                }
                else if (fs == FinishState.DecisionNeeded)
                {
                    string newID = System.Guid.NewGuid().ToString();
                    MetadataHelper.SetValue("OldDictationID", actualDictationID);
                    MetadataHelper.SetValue("DictationID", newID);
                    return new FinalizeUploadDictationResult() { IsOperationSuccessful = true, DictationName = null, NewDictationID = newID };
                }
            }

            return new FinalizeUploadDictationResult() { IsOperationSuccessful = true, DictationName = MetadataHelper.GetValue("Filename"), NewDictationID = null };
        }

        /// <summary>
        /// Same checks as appending, then the working files and recording metadata are removed. The
        /// settings XML stays.
        /// </summary>
        public virtual void CancelRecording(string sessionID, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "CancelRecording");

            CheckOriginalFile(sessionID);

            DeleteRecordingData();
        }

        /// <summary>
        /// Only a leftover original.wav is tested; finish and copy state are not considered.
        /// </summary>
        public bool IsRecoveryAvailableForUser()
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "IsRecoveryAvailableForUser");

            return DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch);
        }

        /// <summary>
        /// Describes a leftover recording for the client. Inprogress is Copy while a continue-copy
        /// runs, else FinishSuspend while a finish runs, else Not. IsNew is true when no
        /// CopiedState exists, that is, when the recording was not copied in by
        /// CopyFileToContiuneRecording. A missing FinishError becomes an empty string.
        /// </summary>
        public PrepareRecoveryRes PrepareRecoveryDictation()
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "PrepareRecoveryDictation");
            var copiedState = MetadataHelper.GetValue("CopiedState");
            var dictID = MetadataHelper.GetValue("DictationID");
            var inprogress = PrepareRecoveryInprogress.Not;
            if (MetadataHelper.GetValue("FinishState") == FinishState.InProgress.ToString())
            {
                inprogress = PrepareRecoveryInprogress.FinishSuspend;
            }

            if (copiedState == FinishState.InProgress.ToString())
            {
                inprogress = PrepareRecoveryInprogress.Copy;
            }

            var isnew = copiedState == null;
            var errors = MetadataHelper.GetValue("FinishError") ?? "";
            return new PrepareRecoveryRes { ErrorMessage = errors, IsNew = isnew, Inprogress = inprogress, DictationID = dictID };
        }

        /// <summary>
        /// Hands the leftover recording to the calling session. It becomes LastDMSessionId, and the
        /// finish entries are cleared so an interrupted or failed finish can run again. The sound
        /// length is computed like WriteCompleteAudioFile's: header removed, then divided by 32
        /// bytes per millisecond.
        /// </summary>
        public Dictation RecoveryDictation(string sessionID, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "RecoveryDictation");

            if (!DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                throw new Exception("The dictation file does not exist anymore.");
            }

            MetadataHelper.GetValue("LastDMSessionId");
            MetadataHelper.SetValue("LastDMSessionId", sessionID);
            MetadataHelper.DeleteEntry("FinishStartTimeUtc");
            MetadataHelper.DeleteEntry("FinishState");
            MetadataHelper.DeleteEntry("FinishError");

            Dictation result;
            // No chunks file means nothing was appended, and the length comes from original.wav
            // alone.
            if (!DirectoryHelper.CommonFastFileExists(ChunksFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
            {
                IDictationProperty settings = recordingInformationManager.ReadSettingsFile(false);
                // newDictation false keeps a stored Filename, so the recording keeps the name it
                // already has.
                result = MapDictInfoToScriptViewModelsDictation(settings, false);

                using (var originalAudioStream = OpenFileForRead(OriginalAudioFilePath))
                {
                    AudioFileManager manager = new AudioFileManager(originalAudioStream, null, null);
                    result.SoundLengthInMsec = (int)(manager.AudioLength - PCMWAVHeaderWriter.HeaderSize) / 32;
                }

                result.State = 0;
                result.ID = MetadataHelper.GetValue("DictationID");
            }
            else
            {
                // Reads the list inline, as ReadChunks does. The append file is opened without a
                // check, since AppendChunk creates it together with the chunks file.
                SortedList<long, ChunkInfo> chunks;
                using (var inputStream =OpenFileForRead(ChunksFilePath))
                {
                    using (var inputReader = new StreamReader(inputStream))
                    {
                        var chunkInfoString = inputReader.ReadToEnd();
                        var chunkInfoPersister = new ChunkListPersister();
                        chunks =chunkInfoPersister.LoadFromString(chunkInfoString);
                    }
                }

                using (var audioStream = OpenFileForRead(OriginalAudioFilePath))
                {
                    using (var appendStream = OpenFileForRead(AppendFilePath))
                    {
                        AudioFileManager manager = new AudioFileManager(audioStream, appendStream, chunks);
                        IDictationProperty settings = recordingInformationManager.ReadSettingsFile(true);
                        // With newDictation true, the name is rebuilt from Filesequence and stored
                        // as Filename.
                        result = MapDictInfoToScriptViewModelsDictation(settings, true);
                        result.SoundLengthInMsec = (int)(manager.AudioLength - PCMWAVHeaderWriter.HeaderSize) / 32;
                        result.ID = MetadataHelper.GetValue("DictationID");
                    }
                }
            }

            // Restarts the player-open time, as CreateNewDictation does.
            UserInfoProvider.PlayerOpenBeginTimeUtc = UserInfoProvider.UtcNowWithTimezoneOffset;

            return result;
        }

        /// <summary>
        /// Makes an existing dictation the recording in progress, so the recorder can continue it:
        /// its audio goes behind a new 44-byte 16 kHz header into original.wav (continuing is only
        /// offered for 16 kHz mono 16-bit PCM WAV), its XML becomes the settings file, and the
        /// metadata keeps where it came from and when its XML was last written. Runs as a
        /// background task; FileCopiedPoll tells when it is done.
        /// </summary>
        public void CopyFileToContiuneRecording(CopyFileToContiuneRecordingParams copyFileToContiuneRecordingParams)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "CopyFileToContiuneRecording");

            // There is no session in a background task, so the paths are taken from the user
            // name, as in FinishOrSuspend.
            UserName = copyFileToContiuneRecordingParams.DomainUserName;
            MetadataHelper.UserName = copyFileToContiuneRecordingParams.DomainUserName;
            string soundFilePath = copyFileToContiuneRecordingParams.sFullSoundFilePath;

            try
            {
                // Creates the folder of original.wav when missing, before any file is written
                // there.
                string recordingFolderPath = Path.GetDirectoryName(OriginalAudioFilePath);
                if (!DirectoryHelper.directoryExists(recordingFolderPath))
                {
                    DirectoryHelper.createDirectory(recordingFolderPath);
                }

                // CopiedState goes to InProgress first, so PrepareRecoveryDictation and
                // FileCopiedPoll see the copy running. The entries after it make the caller's
                // session the owner, and they keep the folder ID, sub-path and name that
                // FinishIntoDictationFolder writes back to. The XML's write time is taken before
                // the copy, for IsDictationChangedSinceCopy.
                MetadataHelper.SetValue(MetadataHelper.CopiedStateMetadata, FinishState.InProgress.ToString());
                MetadataHelper.SetValue(MetadataHelper.LastDMSessionIdMetadata, copyFileToContiuneRecordingParams.SessionID);
                MetadataHelper.SetValue(MetadataHelper.DictationIDMetadata, Guid.NewGuid().ToString());
                MetadataHelper.SetValue(MetadataHelper.DirectoryIDMetadata, copyFileToContiuneRecordingParams.DirectoryID);
                MetadataHelper.SetValue(MetadataHelper.HierarchyMetadata, copyFileToContiuneRecordingParams.Hierarchy ?? "");
                MetadataHelper.SetValue(MetadataHelper.FilenameMetadata, Path.GetFileName(soundFilePath));
                MetadataHelper.SetValue(MetadataHelper.LastModificationDateTimeMetadata, GetLastModificationDateTime(soundFilePath));

                using (FileStream soundStream = OpenFileForRead(soundFilePath))
                {
                    using (FileStream audioStream = new FileStream(OriginalAudioFilePath, FileMode.Create, FileAccess.Write))
                    {
                        // The data chunk is searched for in the first 10 KiB only. A shorter file
                        // just fills part of the buffer.
                        byte[] header = new byte[10 * 1024];
                        soundStream.Read(header, 0, header.Length);
                        CyteTro.Service.Logic.Audio.WavDataPositionAndLength dataInfo = EnterpriseWebDictationFileRepository.FindWavDataChunk(header);

                        // The source header is not copied: a fresh 16 kHz header is written, and
                        // the audio follows right after it.
                        OF.GetInstance<IPCMWAVHeaderWriter, PCMWAVHeaderWriter>().WriteWavHeader(audioStream, 16000);
                        audioStream.Seek(PCMWAVHeaderWriter.HeaderSize, SeekOrigin.Begin);

                        // A data size of 0 (a header written while recording) means up to the end of
                        // the file.
                        long dataLength = soundStream.Length - dataInfo.Position;
                        // The length is cut to the declared size only when that size is positive
                        // and smaller. A 100044-byte file with data at 44 declaring 80000 copies
                        // 80000 bytes. Declaring 0 copies all 100000.
                        if (dataInfo.Length > 0 && dataInfo.Length < dataLength)
                        {
                            dataLength = dataInfo.Length;
                        }

                        soundStream.Seek(dataInfo.Position, SeekOrigin.Begin);
                        byte[] b = new byte[ChunkSize];
                        while (dataLength > 0)
                        {
                            // Reads at most the remaining count, and stops early if the file ends
                            // first.
                            int readLength = soundStream.Read(b, 0, (int)Math.Min(b.Length, dataLength));
                            if (readLength == 0)
                            {
                                break;
                            }

                            audioStream.Write(b, 0, readLength);
                            dataLength -= readLength;
                        }
                    }
                }

                // The dictation's XML becomes the working settings file. Only after this is the
                // copy marked Finished.
                DirectoryHelper.copyFile(soundFilePath + ".xml", SettingsXmlFilePath);

                MetadataHelper.SetValue(MetadataHelper.CopiedStateMetadata, FinishState.Finished.ToString());
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "CopyFileToContiuneRecording");
                // Without a complete copy there is nothing to continue: the partial files go, the
                // dictation goes back to its suspended recording, and FileCopiedPoll reports the
                // error.
                foreach (string f in FilePaths)
                {
                    DirectoryHelper.deleteFile(f);
                }

                MetadataHelper.SetValue(MetadataHelper.FinishErrorMetadata, ex.Message);
                MetadataHelper.SetValue(MetadataHelper.CopiedStateMetadata, FinishState.Error.ToString());
                ReturnDictationToSuspendedRecording(soundFilePath);
            }
        }

        /// <summary>
        /// True once CopyFileToContiuneRecording is done. A failed copy throws with its error, once;
        /// its metadata is then cleared.
        /// </summary>
        public bool FileCopiedPoll()
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "FileCopiedPoll");

            var copiedState = MetadataHelper.GetValue(MetadataHelper.CopiedStateMetadata);
            if (copiedState == FinishState.Error.ToString())
            {
                var error = MetadataHelper.GetValue(MetadataHelper.FinishErrorMetadata);
                DeleteRecodingMetadata();
                throw new Exception("Copy failed with error: " + error);
            }

            // False while the copy runs, and also when no copy was started and CopiedState is
            // missing.
            return copiedState == FinishState.Finished.ToString();
        }

        /// <summary>
        /// Finishes a continued recording that stopped for a decision (the dictation was changed
        /// or removed meanwhile) as a new dictation in the same folder, under the given name and
        /// with the state chosen at the first finish.
        /// </summary>
        public void FinishAsNewDictation(FinishOrSuspendParams finishOrSuspendParams, IRecordingInformationManager recordingInformationManager)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "FinishAsNewDictation");

            // The DecisionNeeded path of FinishIntoDictationFolder returns before merging, so the
            // working files this needs are still in place.
            FinishIntoDictationFolder(finishOrSuspendParams, recordingInformationManager, finishOrSuspendParams.NewDictationName);
        }

        /// <summary>
        /// Finish of a continued recording: the complete audio and the settings go back to the
        /// folder the dictation was copied from. Without newDictationName they replace the
        /// dictation, unless it was changed or removed since the copy; then FinishState becomes
        /// DecisionNeeded and the chosen state is kept for FinishAsNewDictation. With
        /// newDictationName they become a new dictation of that name.
        /// </summary>
        protected void FinishIntoDictationFolder(FinishOrSuspendParams finishOrSuspendParams, IRecordingInformationManager recordingInformationManager, string newDictationName)
        {
            Trace.LogEnter("EnterpriseWebRecordingFileManager", "FinishIntoDictationFolder");

            try
            {
                UserName = finishOrSuspendParams.DomainUserName;
                MetadataHelper.UserName = finishOrSuspendParams.DomainUserName;

                UserFolderWithAdditionalInfo dictationFolder;
                // The folder comes from the DirectoryID stored at copy time, and a missing ID is
                // looked up as an empty key. An unknown or unavailable folder raises
                // InvalidDataException, which the catch records as Error.
                if (!finishOrSuspendParams.UserFolders.TryGetValue(MetadataHelper.GetValue(MetadataHelper.DirectoryIDMetadata) ?? "", out dictationFolder)
                    || !dictationFolder.FolderPathAvailable)
                {
                    throw new InvalidDataException();
                }

                // Hierarchy holds the sub-path below the folder root. Empty keeps the root itself.
                string dictationFolderPath = Path.Combine(dictationFolder.ResolvedPath, MetadataHelper.GetValue(MetadataHelper.HierarchyMetadata) ?? "");
                bool isNew = newDictationName != null;
                // For a new name the original dictation is released back to RECORDING_SUSPENDED.
                // The state chosen at the first finish is taken from DictationState metadata
                // instead of the parameters, and Filename gets the new name ending in .wav.
                if (isNew)
                {
                    ReturnDictationToSuspendedRecording(Path.Combine(dictationFolderPath, MetadataHelper.GetValue(MetadataHelper.FilenameMetadata)));
                    finishOrSuspendParams.DictationState = (enDictationState)Enum.Parse(typeof(enDictationState), MetadataHelper.GetValue(MetadataHelper.DictationStateMetadata));
                    MetadataHelper.SetValue(MetadataHelper.FilenameMetadata, WithWavExtension(newDictationName));
                }

                MetadataHelper.SetValue("FinishState", FinishState.InProgress.ToString());
                MetadataHelper.SetValue("FinishStartTimeUtc", DateTime.UtcNow.ToString("u"));

                var dictationFileName = MetadataHelper.GetValue("Filename");
                // A replace stops when the dictation changed since the copy. The chosen state is
                // saved, FinishState becomes DecisionNeeded and the working files stay, for
                // FinishedPoll and FinishAsNewDictation.
                if (!isNew && IsDictationChangedSinceCopy(Path.Combine(dictationFolderPath, dictationFileName)))
                {
                    MetadataHelper.SetValue(MetadataHelper.DictationStateMetadata, finishOrSuspendParams.DictationState.ToString());
                    MetadataHelper.SetValue("FinishState", FinishState.DecisionNeeded.ToString());
                    return;
                }

                FileStream appendStream = null;
                SortedList<long, ChunkInfo> chunks = null;
                // Same merge as FinishOrSuspend. The append stream is released in finally, before
                // DeleteRecordingData removes the append file.
                if (DirectoryHelper.CommonFastFileExists(AppendFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
                {
                    chunks = ReadChunks();
                    appendStream = OpenFileForRead(AppendFilePath);
                }

                int dictationLength;
                try
                {
                    dictationLength = WriteCompleteAudioFile(appendStream, chunks);
                }
                finally
                {
                    if (appendStream != null)
                    {
                        appendStream.Dispose();
                    }
                }

                string tempAudioFilePath = CopyDictationToFinishedFolderWithTempName(dictationFolderPath, finishOrSuspendParams.DomainUserName, recordingInformationManager);
                UpdateDictationPropertiesOfCompletedFile(dictationLength, tempAudioFilePath + ".xml", recordingInformationManager, finishOrSuspendParams);
                // isNew false skips the clash check, so the file goes to the dictation's own name.
                // Unlike FinishOrSuspend, the file sequence is not raised here.
                RenameDictationToFinalName(dictationFolderPath, dictationFileName, tempAudioFilePath, isNew);
                SendDictationToBackEnd(dictationFolderPath, recordingInformationManager, finishOrSuspendParams);
                DeleteRecordingData();
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "FinishIntoDictationFolder");
                // As in FinishOrSuspend, the error is kept only while the recording files exist.
                if (DirectoryHelper.CommonFastFileExists(OriginalAudioFilePath, FileExistsCheckMethod.DirectoryFileTypeSearch))
                {
                    MetadataHelper.SetValue("FinishError", ex.Message);
                    MetadataHelper.SetValue("FinishState", FinishState.Error.ToString());
                }
            }
        }

        /// <summary>
        /// True when the dictation is gone or its XML was written after CopyFileToContiuneRecording.
        /// </summary>
        protected bool IsDictationChangedSinceCopy(string dictationFilePath)
        {
            // A missing audio file counts as changed. Otherwise the XML's write time is compared,
            // as a round-trip string, with the one stored at copy time, so a save that moved the
            // write time shows as a change.
            return !DirectoryHelper.CommonFastFileExists(dictationFilePath)
                || GetLastModificationDateTime(dictationFilePath) != MetadataHelper.GetValue(MetadataHelper.LastModificationDateTimeMetadata);
        }

        private static string GetLastModificationDateTime(string dictationFilePath)
        {
            // UTC and the round-trip format with the invariant culture make the string the same
            // for an unchanged file, whatever the server's culture or time zone.
            return File.GetLastWriteTimeUtc(dictationFilePath + ".xml").ToString("o", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// CopyFileToContiuneRecording is started after the dictation was set to RECORDING;
        /// continuing is only offered for a suspended recording, so that is the state to go back to
        /// (after a failed copy, or when the recording became a new dictation), if it still stands
        /// in RECORDING.
        /// </summary>
        protected void ReturnDictationToSuspendedRecording(string dictationFilePath)
        {
            // Any failure is only logged, so neither the failed-copy cleanup nor a new-name finish
            // stops here.
            try
            {
                IDictationProperty dictationProperty = OF.GetInstance<DictationPropertyControl>().GetDictationProperty(dictationFilePath);
                if (dictationProperty.State == enDictationState.RECORDING)
                {
                    dictationProperty.State = enDictationState.RECORDING_SUSPENDED;
                    dictationProperty.SaveDictationProperties();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// The name with ".wav" added when it does not end in it; recordings are always WAV.
        /// </summary>
        internal static string WithWavExtension(string dictationFileName)
        {
            // Case-insensitive: a.WAV stays, a becomes a.wav, and a.mp3 becomes a.mp3.wav.
            return dictationFileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase) ? dictationFileName : dictationFileName + ".wav";
        }
    }

    /// <summary>
    /// Tells the caller whether RenameDictationToFinalName had to choose a suffixed name, which
    /// decides whether the file sequence is raised.
    /// </summary>
    internal class RenameDictationResult
    {
        public bool FileNameConflictResolved { get; set; }
    }
}
