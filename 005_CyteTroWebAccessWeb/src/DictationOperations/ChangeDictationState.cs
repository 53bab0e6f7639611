using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System.Collections.Generic;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Sets the state of a dictation to the requested one (NewState is an enDictationState value),
    /// optionally moving the transcription position back to the start.
    /// </summary>
    public class ChangeDictationState : DictationOperationBase<ChangeStateRequest, ModifyDictationResult>
    {
        /// <summary>
        /// States in which the state is not changed: the dictation is with the transcription or
        /// speech-recognition service, and a rejected recall unless the request lets its state be
        /// replaced (DeleteRejectedState). Subclasses add their own.
        /// </summary>
        protected List<enDictationState> _DictationStateBlacklist = new List<enDictationState>
        {
            enDictationState.TSInProgress, enDictationState.SRInProgress
        };

        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToChangeDictationState"; }
        }

        public ChangeDictationState(ChangeStateRequest request)
            : base(request)
        {
            Logger.LogEnter();

            if (!_Request.DeleteRejectedState)
            {
                _DictationStateBlacklist.Add(enDictationState.TSRecallRejected);
            }
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            return !_DictationStateBlacklist.Contains(_DictInfo.State);
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();

            _DictInfo.State = (enDictationState)_Request.NewState;

            if (_Request.SetTranscriptionPositionToZero)
            {
                _DictInfo.TranscriptionPosition = 0;
            }
        }
    }
}
