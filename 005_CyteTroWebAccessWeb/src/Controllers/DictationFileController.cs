using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Mvc;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.DictationOperations;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Resources;
using CyteTro.WebAccess.Web.ScriptViewModels;

namespace CyteTro.WebAccess.Web.Controllers
{
    [Filters.SessionBasedAuthorize]
    public partial class DictationFileController : Controller
    {
        /// <summary>
        /// Takes one raw chunk of recorded audio from the request body and passes it to the shared
        /// repository. The target position comes from the RecordingBytePosition header and the
        /// insert mode from the IsInsert header. A missing or non-parsable header throws and ends
        /// in the general catch. Repository conflict and gone exceptions become 409 and 410 so the
        /// client can tell them apart. Any other failure is logged with an incident number and
        /// rethrown in simplified form.
        /// </summary>
        [HttpPost]
        public virtual ActionResult UploadChunk()
        {
            Trace.LogEnter("DictationFileController", "UploadChunk");
            try
            {
                // Closes any audio stream that an earlier Stream request left open for this user;
                // the null-conditional skips this when none was opened.
                OF.GetInstance<UserInformationProvider>().RecorderStream?.Dispose();
                // The whole body is read into one buffer sized from the stream length, and the int
                // cast limits a chunk to int.MaxValue bytes.
                int length = (int)HttpContext.Request.InputStream.Length;
                byte[] chunk = new byte[length];
                HttpContext.Request.InputStream.Read(chunk, 0, length);
                long recordingBytePosition = long.Parse(Request.Headers.GetValues("RecordingBytePosition").FirstOrDefault());
                bool isInsert = bool.Parse(Request.Headers.GetValues("IsInsert").FirstOrDefault());
                // The session ID ties the chunk to the dictation opened in this session.
                DictationFileRepositoryFactory.I.AppendChunk(chunk, recordingBytePosition, isInsert, HttpContext.Session.SessionID);
                return new JsonResult { Data = new OperationResponseResult { IsOperationSuccessful = true } };
            }
            catch (RecorderConflictException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Conflict);
            }
            catch (RecorderGoneException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Gone);
            }
            catch (Exception ex)
            {
                throw IncidentHelper.LogExceptionWithIncidentNumberAndCreateSimplifiedExceptionForClient(ex);
            }
        }

        /// <summary>
        /// Only authors may create a dictation. For any other role the thrown exception is logged
        /// and returned as an error JSON result, not as an HTTP status. On success the new
        /// dictation is returned together with VersionHelper.Version.
        /// </summary>
        [HttpPost]
        public virtual JsonResult NewDictation()
        {
            Trace.LogEnter("DictationFileController", "NewDictation");
            try
            {
                if (OF.GetInstance<UserInformationProvider>().Role != UserRole.Author)
                {
                    throw new Exception("This feature is not supported for this user role!");
                }
                Dictation dictation = DictationFileRepositoryFactory.I.CreateNewDictation(HttpContext.Session.SessionID);
                return new JsonResult { Data = new OpenDictationResult { Dictation = dictation, IsOperationSuccessful = true, Version = VersionHelper.Version } };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Finish and Suspend differ only in the state they pass to FinishOrSuspend.
        /// </summary>
        [HttpPost]
        public virtual ActionResult Finish(FinishRequest request)
        {
            Trace.LogEnter("DictationFileController", "Finish");
            return FinishOrSuspend(request, enDictationState.Finished);
        }

        [HttpPost]
        public virtual ActionResult Suspend(FinishRequest request)
        {
            Trace.LogEnter("DictationFileController", "Suspend");
            return FinishOrSuspend(request, enDictationState.Suspended);
        }

        /// <summary>
        /// Closes the user's open audio stream and copies the session user, folders, player open
        /// time and timezone offset into FinishOrSuspendParams. The precheck runs synchronously, so
        /// its conflict or gone exceptions still become 409 or 410 on this response. The finish or
        /// suspend itself runs on a background task. The response reports success as soon as that
        /// task is queued, not when it completes.
        /// </summary>
        public virtual ActionResult FinishOrSuspend(FinishRequest request, enDictationState dictationState)
        {
            Trace.LogEnter("DictationFileController", "FinishOrSuspend");
            try
            {
                UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();
                userInfo.RecorderStream?.Dispose();
                FinishOrSuspendParams finishOrSuspendParams = new FinishOrSuspendParams
                {
                    DictationState = dictationState,
                    DomainUserName = userInfo.UserID,
                    SessionID = HttpContext.Session.SessionID,
                    UserFolders = userInfo.UserFolders,
                    RecorderOpenBeginTimeUtc = userInfo.PlayerOpenBeginTimeUtc,
                    TimezoneOffsetInMinutes = userInfo.TimezoneOffsetInMinutes
                };
                // The precheck goes to the shared instance I, while the background work below uses
                // the repository built from the request.
                DictationFileRepositoryFactory.I.FinishPrecheck(finishOrSuspendParams.SessionID);
                IDictationFileRepository dictationFileRepository = DictationFileRepositoryFactory.Build(request);
                // Exceptions thrown inside this task never reach the catch blocks below, because
                // the method has already returned by then.
                new TaskFactory().StartNew(() => dictationFileRepository.FinishOrSuspend(finishOrSuspendParams));
                return new JsonResult { Data = new OperationResponseResult { IsOperationSuccessful = true } };
            }
            catch (RecorderConflictException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Conflict);
            }
            catch (RecorderGoneException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Gone);
            }
            catch (Exception ex)
            {
                throw IncidentHelper.LogExceptionWithIncidentNumberAndCreateSimplifiedExceptionForClient(ex);
            }
        }

        /// <summary>
        /// Validates the requested new name first, so an invalid name fails before the repository
        /// is built or prechecked. Here the precheck and the background work use the same
        /// repository built from the request. Conflict and gone map to 409 and 410 as in
        /// FinishOrSuspend.
        /// </summary>
        [HttpPost]
        public virtual ActionResult FinishAsNewDictation(FinishRequest request)
        {
            Trace.LogEnter("DictationFileController", "FinishAsNewDictation");
            try
            {
                OF.GetInstance<CyteTro.Service.Logic.Helpers.DictationFileNameHelper>().ValidateNewAudioFileName(request.NewDictationName);
                UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();
                FinishOrSuspendParams finishOrSuspendParams = new FinishOrSuspendParams
                {
                    DomainUserName = userInfo.UserID,
                    SessionID = HttpContext.Session.SessionID,
                    UserFolders = userInfo.UserFolders,
                    NewDictationName = request.NewDictationName
                };
                IDictationFileRepository dictationFileRepository = DictationFileRepositoryFactory.Build(request);
                dictationFileRepository.FinishPrecheck(finishOrSuspendParams.SessionID);
                // Runs unawaited like FinishOrSuspend, so success here means only that the task
                // was queued.
                new TaskFactory().StartNew(() => dictationFileRepository.FinishAsNewDictation(finishOrSuspendParams));
                return new JsonResult { Data = new OperationResponseResult { IsOperationSuccessful = true } };
            }
            catch (RecorderConflictException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Conflict);
            }
            catch (RecorderGoneException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Gone);
            }
            catch (Exception ex)
            {
                throw IncidentHelper.LogExceptionWithIncidentNumberAndCreateSimplifiedExceptionForClient(ex);
            }
        }

        [HttpPost]
        public virtual ActionResult FinishedPoll(EditDictationRequest request)
        {
            Trace.LogEnter("DictationFileController", "FinishedPoll");
            try
            {
                // Returns the repository's poll result for the dictation ID as JSON without
                // wrapping; failures are rethrown through IncidentHelper, not returned as JSON.
                return new JsonResult { Data = DictationFileRepositoryFactory.I.FinishedPoll(request.DictationID) };
            }
            catch (Exception ex)
            {
                throw IncidentHelper.LogExceptionWithIncidentNumberAndCreateSimplifiedExceptionForClient(ex);
            }
        }

        [HttpPost]
        public virtual ActionResult Cancel(RequestParamsBase requestParams)
        {
            Trace.LogEnter("DictationFileController", "Cancel");
            try
            {
                // Closes the stream opened by Stream before the repository cancels the session's
                // recording.
                OF.GetInstance<UserInformationProvider>().RecorderStream?.Dispose();
                DictationFileRepositoryFactory.Build(requestParams).Cancel(HttpContext.Session.SessionID);
                return new JsonResult { Data = new OperationResponseResult { IsOperationSuccessful = true } };
            }
            catch (RecorderConflictException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Conflict);
            }
            catch (RecorderGoneException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Gone);
            }
            catch (Exception ex)
            {
                throw IncidentHelper.LogExceptionWithIncidentNumberAndCreateSimplifiedExceptionForClient(ex);
            }
        }

        /// <summary>
        /// Sends the recorded audio as a 206 partial response for the byte range in the Range
        /// header, or all of it when no range is given. A size of 0 or less returns 412 before any
        /// stream is opened.
        /// </summary>
        [HttpGet]
        public virtual ActionResult Stream()
        {
            Trace.LogEnter("DictationFileController", "Stream");
            try
            {
                long sizeInBytes = DictationFileRepositoryFactory.I.GetFileSize();
                if (sizeInBytes <= 0L)
                {
                    Trace.LogError("sizeInBytes <= 0", null);
                    return new HttpStatusCodeResult(HttpStatusCode.PreconditionFailed);
                }
                long rangeFrom, rangeTo;
                // rangeFrom becomes the start offset of the content stream opened below.
                ParseRange(out rangeFrom, out rangeTo);
                System.IO.Stream contentStream = DictationFileRepositoryFactory.I.GetContentStream(rangeFrom);
                // The stream is kept on the user's info so that later UploadChunk, FinishOrSuspend
                // or Cancel calls can dispose it.
                OF.GetInstance<UserInformationProvider>().RecorderStream = contentStream;
                // A zero end means the client asked for everything from rangeFrom onward, so the
                // last byte index is used. For a 1000-byte file with "bytes=200-", the end becomes
                // 999, Content-Length becomes 800, and Content-Range becomes "bytes 200-999/1000".
                // An end at or past the file end is taken the same way.
                if (rangeTo == 0L || rangeTo >= sizeInBytes)
                {
                    rangeTo = sizeInBytes - 1L;
                }
                else
                {
                    // An end before the file end: only the bytes up to it are sent.
                    var rangeBytes = new byte[rangeTo - rangeFrom + 1L];
                    int read = 0, count;
                    // Read may return fewer bytes than requested, so the loop runs until the
                    // buffer is full or the stream ends. If the stream ends early, read stays
                    // below the buffer length, and the MemoryStream then holds only the bytes
                    // actually read.
                    while (read < rangeBytes.Length && (count = contentStream.Read(rangeBytes, read, rangeBytes.Length - read)) > 0)
                    {
                        read += count;
                    }
                    contentStream.Dispose();
                    contentStream = new System.IO.MemoryStream(rangeBytes, 0, read);
                }
                // Output is unbuffered, so the audio goes out as FileStreamResult reads it and is
                // not collected in memory first.
                Response.BufferOutput = false;
                // The length comes from the range: for example, "bytes=200-499" gives 499 - 200 +
                // 1 = 300.
                Response.AppendHeader("Content-Length", (rangeTo - rangeFrom + 1L).ToString());
                Response.AppendHeader("Content-Range", "bytes " + rangeFrom + "-" + rangeTo + "/" + sizeInBytes);
                Response.AppendHeader("Accept-Ranges", "bytes");
                // Any origin may read the response, and the no-cache, no-store and Expires 0
                // headers keep clients from reusing audio that later chunk uploads change.
                Response.AppendHeader("Access-Control-Allow-Headers", "Content-Type");
                Response.AppendHeader("Access-Control-Allow-Origin", "*");
                Response.AppendHeader("Cache-Control", "no-cache, no-store, must-revalidate");
                Response.AppendHeader("Expires", "0");
                // The status is 206 even without a Range header; the range is then the whole file,
                // for example 0-999 of 1000.
                Response.StatusCode = 206;
                return new FileStreamResult(contentStream, "audio/wav") { FileDownloadName = "record.wav" };
            }
            catch (Exception ex)
            {
                // A failure returns error JSON in place of audio, and this includes a malformed
                // Range header.
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Reads a single "bytes=from-to" range, with both values defaulting to 0, which Stream
        /// treats as start of file and end of file. For example, "bytes=200-499" gives 200 and 499,
        /// and "bytes=200-" gives 200 and 0. "bytes=-500" keeps the start at 0 and sets the end to
        /// 500, so bytes 0-500 are served. A header without the "bytes=" prefix, or with no dash,
        /// leaves both values at 0. A part that is not a single number makes long.Parse throw, and
        /// Stream turns that into an error result.
        /// </summary>
        private void ParseRange(out long rangeFrom, out long rangeTo)
        {
            Trace.LogEnter("DictationFileController", "ParseRange");
            rangeFrom = 0L;
            rangeTo = 0L;
            string range = Request.Headers["range"];
            if (range != null && range.StartsWith("bytes="))
            {
                range = range.Substring(6);
                int dashIndex = range.IndexOf("-");
                // A dash at index 0 means the start is empty, so rangeFrom stays 0.
                if (dashIndex > 0)
                {
                    rangeFrom = long.Parse(range.Substring(0, dashIndex));
                }
                // With no dash the index is -1, so "bytes=200" yields 0 and 0 and the whole file
                // is sent.
                if (dashIndex >= 0)
                {
                    range = range.Substring(dashIndex + 1);
                    if (range.Length > 0)
                    {
                        rangeTo = long.Parse(range);
                    }
                }
            }
        }

        /// <summary>
        /// Author-only, like NewDictation. The repository is built from the request and recovers
        /// the dictation tied to this session. The result has the same shape as NewDictation's,
        /// version included.
        /// </summary>
        [HttpPost]
        public virtual JsonResult Recovery(RequestParamsBase request)
        {
            Trace.LogEnter("DictationFileController", "Recovery");
            try
            {
                if (OF.GetInstance<UserInformationProvider>().Role != UserRole.Author)
                {
                    throw new Exception("This feature is not supported for this user role!");
                }
                Dictation dictation = DictationFileRepositoryFactory.Build(request).RecoveryDictation(HttpContext.Session.SessionID);
                return new JsonResult { Data = new OpenDictationResult { Dictation = dictation, IsOperationSuccessful = true, Version = VersionHelper.Version } };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Copies the shared repository's recovery check into the response. IsOperationSuccessful
        /// is true whenever no exception is thrown, even when ErrorMessage is set, so the client
        /// must also read ErrorText, IsNewDictation and Inprogress.
        /// </summary>
        [HttpPost]
        public virtual JsonResult PrepareRecovery()
        {
            Trace.LogEnter("DictationFileController", "PrepareRecovery");
            try
            {
                PrepareRecoveryRes prepareResult = DictationFileRepositoryFactory.I.PrepareRecoveryDictation();
                return new JsonResult
                {
                    Data = new PrepareRecoveryResult
                    {
                        IsOperationSuccessful = true,
                        ErrorText = prepareResult.ErrorMessage,
                        IsNewDictation = prepareResult.IsNew,
                        Inprogress = prepareResult.Inprogress,
                        DictationID = prepareResult.DictationID
                    }
                };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Resolves the file path, which must stay inside the directory, and reads its audio
        /// properties from the file. It throws "Not allowed" when the user's role may not continue
        /// this dictation, and that error comes back as error JSON. On success it reports
        /// IsDictationPCMWAVHeaderSupported for the file.
        /// </summary>
        [HttpPost]
        public virtual JsonResult RecordContinuePrecheck(EditDictationRequest request)
        {
            Trace.LogEnter("DictationFileController", "RecordContinuePrecheck");
            try
            {
                UserRole role = OF.GetInstance<UserInformationProvider>().Role;
                string fullSoundFilePath = CombineWithinDirectory(OF.GetInstance<FolderHelper>().GetResolvedPathByDirectoryID(request.DirectoryID), request.Hierarchy, request.Name);
                AudioPropertiesFromStreaming audioProperties = new AudioPropertiesFromStreaming(fullSoundFilePath);
                DictationHelper dictationHelper = OF.GetInstance<DictationHelper>();
                if (!dictationHelper.IsContiuneAllowed(audioProperties, role))
                {
                    throw new Exception("Not allowed");
                }
                return new JsonResult
                {
                    Data = new RecordContinuePrecheckResult
                    {
                        IsOperationSuccessful = true,
                        IsDictationPCMWAVHeaderSupported = dictationHelper.IsDictationPCMWAVHeaderSupported(fullSoundFilePath)
                    }
                };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Repeats the path and permission checks, so this action enforces them even when the
        /// precheck was never called. The dictation state is then reset synchronously to state 0,
        /// with the rejected state deleted and the transcription position set to zero. The copy
        /// starts in the background only after that call returns, and the state-change JSON is what
        /// the client receives. If the state change throws, no copy is started.
        /// </summary>
        [HttpPost]
        public virtual JsonResult CopyFileToContiuneRecording(EditDictationRequest request)
        {
            Trace.LogEnter("DictationFileController", "CopyFileToContiuneRecording");
            try
            {
                UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();
                string userID = userInfo.UserID;
                UserRole role = userInfo.Role;
                string fullSoundFilePath = CombineWithinDirectory(OF.GetInstance<FolderHelper>().GetResolvedPathByDirectoryID(request.DirectoryID), request.Hierarchy, request.Name);
                AudioPropertiesFromStreaming audioProperties = new AudioPropertiesFromStreaming(fullSoundFilePath);
                if (!OF.GetInstance<DictationHelper>().IsContiuneAllowed(audioProperties, role))
                {
                    throw new Exception("Not allowed");
                }
                JsonResult changeStateResult = new ChangeDictationState(new ChangeStateRequest
                {
                    DirectoryID = request.DirectoryID,
                    Hierarchy = request.Hierarchy,
                    Name = request.Name,
                    DeleteRejectedState = true,
                    SetTranscriptionPositionToZero = true,
                    DictationID = request.DictationID,
                    NewState = 0
                }).Execute();
                CopyFileToContiuneRecordingParams copyFileToContiuneRecordingParams = new CopyFileToContiuneRecordingParams
                {
                    sFullSoundFilePath = fullSoundFilePath,
                    DirectoryID = request.DirectoryID,
                    DomainUserName = userID,
                    Hierarchy = request.Hierarchy,
                    SessionID = HttpContext.Session.SessionID
                };
                IDictationFileRepository dictationFileRepository = DictationFileRepositoryFactory.Build(request);
                // The copy is unawaited, and FileCopiedPoll reports when it is done.
                new TaskFactory().StartNew(() => dictationFileRepository.CopyFileToContiuneRecording(copyFileToContiuneRecordingParams));
                return changeStateResult;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Joins the directory, hierarchy and name, and throws "Not allowed" unless the resolved
        /// result lies under the resolved directory. The trailing separator makes the prefix test
        /// match whole folder names: the base C:\data\ rejects C:\database\a.wav, which a bare
        /// C:\data prefix would accept. A hierarchy such as ..\other, or a rooted part that
        /// Path.Combine lets replace the earlier parts, resolves outside the base and is rejected.
        /// An empty directory path is checked against the current directory. The combined path is
        /// returned as it was joined, not the resolved full path.
        /// </summary>
        private static string CombineWithinDirectory(string directoryPath, string hierarchy, string name)
        {
            string combinedPath = Path.Combine(directoryPath, hierarchy, name);
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(directoryPath) ? "." : directoryPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(combinedPath);
            // The prefix test ignores case, so paths that differ only in letter case match.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Not allowed");
            }
            return combinedPath;
        }

        /// <summary>
        /// The success flag carries whether the copy has finished, so false means the copy is not
        /// done yet. Exceptions come back through OperationResponseResult.Error instead.
        /// </summary>
        [HttpPost]
        public virtual ActionResult FileCopiedPoll(EditDictationRequest request)
        {
            Trace.LogEnter("DictationFileController", "FileCopiedPoll");
            try
            {
                bool isCopied = DictationFileRepositoryFactory.Build(request).FileCopiedPoll();
                return new JsonResult { Data = new OperationResponseResult { IsOperationSuccessful = isCopied } };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        /// <summary>
        /// Renders the _RequestNewDictationFileName partial view, using the shared repository's
        /// file-name metadata string as its model. The HTML is wrapped with a title, CSS classes
        /// and Save and Discard texts from Strings, for the client to show as a dialog. Failures
        /// are logged and returned as error JSON.
        /// </summary>
        [HttpPost]
        public virtual JsonResult RequestNewDictationFileNameDialog(EditDictationRequest request)
        {
            Trace.LogEnter("DictationFileController", "RequestNewDictationFileNameDialog");
            try
            {
                OF.GetInstance<UserInformationProvider>();
                string fileNameMetadata = DictationFileRepositoryFactory.I.GetDictationFileNameMetadata();
                DisplayDialogResponseResult dialogResult = new DisplayDialogResponseResult();
                dialogResult.IsOperationSuccessful = true;
                dialogResult.Content = OF.GetInstance<CyteTro.Web.Common.Helpers.ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._RequestNewDictationFileName, fileNameMetadata);
                dialogResult.DialogTitle = Strings.ChangeFileName;
                dialogResult.DialogClass = "dialog-has-footer dialog-has-gray-footer";
                dialogResult.OKText = Strings.Save;
                dialogResult.CancelText = Strings.DiscardChanges;
                return new JsonResult { Data = dialogResult };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }
    }
}
