using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Cancels the user's check-out of a dictation (closing the player or the properties dialog
    /// without finishing): the state and last user that the cancelable operation recorded in the
    /// user information provider are written back. A dictation that this user does not hold in a
    /// checked-out state (TranscriptionInProgress or TSEditInProgress) is left as it is.
    /// </summary>
    public class CancelDictation : DictationOperationBase<CancelDictationRequest, EditDictationResult>
    {
        private bool _Reverted;

        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToCancelDictation"; }
        }

        /// <summary>
        /// Only a reverted dictation is written back.
        /// </summary>
        protected override bool ShouldSaveModifiedDictInfo
        {
            get { return _Reverted; }
        }

        public CancelDictation(CancelDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        /// <summary>
        /// Cancelling has no precondition: a dictation that is not checked out by this user is left
        /// as it is.
        /// </summary>
        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            return true;
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();
            _Reverted = RevertCheckOut(_DictInfo, _UserInfoProvider);
        }

        /// <summary>
        /// Gives the dictation back the state and last user recorded before this user checked it
        /// out, and forgets them; false when no check-out is recorded or the dictation is not
        /// checked out (typing or property editing in progress) by this user.
        /// </summary>
        internal static bool RevertCheckOut(IDictationProperty dictInfo, UserInformationProvider userInfoProvider)
        {
            string lastUserNameToRevert = userInfoProvider.LastUserNameToRevert;
            if (lastUserNameToRevert == null || dictInfo.LastUserName != userInfoProvider.UserID
                || (dictInfo.State != enDictationState.TranscriptionInProgress && dictInfo.State != enDictationState.TSEditInProgress))
            {
                return false;
            }

            dictInfo.State = userInfoProvider.RevertToState;
            dictInfo.LastUserName = lastUserNameToRevert;
            userInfoProvider.LastUserNameToRevert = null;
            return true;
        }
    }
}
