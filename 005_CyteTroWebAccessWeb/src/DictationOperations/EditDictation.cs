using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System.IO;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;
using WebLogging = global::Web.Logging;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Performs Edit operation on a dictation.
    /// </summary>
    public class EditDictation : DictationOperationBase<EditDictationRequest, EditDictationResult>
    {

        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToEditDictation"; }
        }

        public EditDictation(EditDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();

            if (_Request.EditDictationType == EditDictationType.CheckOut)
            {
                // Allow typing recalled dictations
                if (_DictInfo.State == enDictationState.TranscribedReady)
                {
                    // A Finished dictation opened for typing is downgraded to preview, so it is
                    // not checked out again; with Preview the state check below always passes.
                    _Request.EditDictationType = EditDictationType.Preview;
                }
            }

            return _DictStateHelper.IsSupportedToOpenInPlayer(_DictInfo.State, _UserInfoProvider.Role) ||
                _Request.EditDictationType == EditDictationType.Preview;
        }

        protected override bool ShouldSaveModifiedDictInfo
        {
            // Only a typist or another non-author checking out a playable file takes the
            // dictation; previews and authors leave it unchanged.
            get { return !IsAuthor && _Request.EditDictationType == EditDictationType.CheckOut && IsPlayable(); }
        }

        /// <summary>
        /// Cancellation is possible only when the dictation was actually checked out, so the state
        /// to restore is recorded only then.
        /// </summary>
        protected override bool IsCancelable
        {
            get { return ShouldSaveModifiedDictInfo; }
        }

        private bool IsPlayable()
        {
            return _DictHelper.IsPlayable(_DictInfo as IGetDictAudioProperties);
        }

        /// <summary>
        /// Checks out dictation for author or typist
        /// </summary>
        protected override void DoOperation()
        {
            using (WebLogging.Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod(), ""))
            {
                // dictation is not playable if file does not have the extension or has 0 bytes length
                if (!IsPlayable())
                {
                    throw new DictationCannotBePlayedBackException();
                }

                // This is read before the check-out overwrites it, so the client sees who held the
                // dictation before.
                var lastUserName = _DictInfo.LastUserName;

                if (ShouldSaveModifiedDictInfo)
                {
                    _DictInfo.State = enDictationState.TranscriptionInProgress;
                    _DictInfo.LastUserName = _UserInfoProvider.UserID;
                    _Result.TranscriptionPosition = _DictInfo.TranscriptionPosition;
                }

                _Result.DownloadID = _Request.DownloadID;
                _Result.Path = _DictationFullPath;
                // Substring(1) strips the dot; IsPlayable is expected to exclude files without an
                // extension, otherwise this would throw.
                _Result.FileExtension = Path.GetExtension(_DictationFullPath).Substring(1); // GetExtension returns extension with "."
                _Result.LastUserName = lastUserName;
                var userInformationProvider = OF.GetInstance<UserInformationProvider>();
				// This records the start of the session; FinishOrSuspendDictation later measures
				// the session duration from it.
				userInformationProvider.PlayerOpenBeginTimeUtc = userInformationProvider.UtcNowWithTimezoneOffset;
            }
        }
    }
}
