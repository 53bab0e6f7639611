using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System.IO;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Checks, before the browser downloads them, that a dictation (audio and properties) or its
    /// attachment can be downloaded. A vanished dictation fails when its properties are read; an
    /// attachment must be named in the properties and exist where the download looks for it (in
    /// the dictation's folder). Nothing is written.
    /// </summary>
    public class CheckForDownload : DictationOperationBase<EditDictationRequest, EditDictationResult>
    {
        private readonly bool _CheckAttachment;

        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return _CheckAttachment ? "FailedToDownloadAttachment" : "FailedToEditDictation"; }
        }

        protected override bool ShouldSaveModifiedDictInfo
        {
            get { return false; }
        }

        public CheckForDownload(EditDictationRequest request, bool checkAttachment)
            : base(request)
        {
            Logger.LogEnter();
            _CheckAttachment = checkAttachment;
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            return true;
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();

            _Result.DownloadID = _Request.DownloadID;

            if (_CheckAttachment)
            {
                string attachmentFileName = _DictInfo.MainDocumentFileName;
                if (string.IsNullOrEmpty(attachmentFileName) || !File.Exists(Path.Combine(Path.GetDirectoryName(_DictationFullPath), attachmentFileName)))
                {
                    throw new DictationNotHavingAttachmentException();
                }
            }
        }
    }
}
