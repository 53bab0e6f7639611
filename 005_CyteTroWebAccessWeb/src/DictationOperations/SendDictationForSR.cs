/*
 * Submits a dictation for speech recognition by posting it with the requested state SRInProgress.
 * It is allowed only when the speech service and SR are both enabled and the state passes the same
 * eligibility check that transcription submission uses. The speaker count comes from the stored
 * dictation and the language from the request, the reverse of SendDictationForTS.
 */
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public class SendDictationForSR : SpeechServiceAddOperationBase<SendForSRRequest>
    {
        public SendDictationForSR(SendForSRRequest request)
            : base(request)
        {
            Logger.LogEnter();
            _ErrorCode = "FailedToSendDictationForSR";
            _DictationEncryptedErrorCode = "DictationCannotBeSentForSR_DictationEncrypted";
        }

        protected override enDictationState _RequestedState
        {
            get { return enDictationState.SRInProgress; }
        }

        protected override string ErrorCode
        {
            get { return _ErrorCode; }
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            // If any condition is false, Execute throws DictationChangedOnServerException before
            // anything is posted.
            return _UserInfoProvider.IsSpeechServiceEnabled && _UserInfoProvider.SRIsEnabled && _DictStateHelper.IsTSEligibleState(_DictInfo.State);
        }

        protected override void SetSpeechServerDictationCustomProperties()
        {
            Logger.LogEnter();
            // Runs inside PreprocessSpeechServiceRequest, after the base object is built and
            // before it is serialized.
            _NewSpeechServiceDictation.NumberOfSpeakers = (int)_DictInfo.NumberOfSpeakers;
            _NewSpeechServiceDictation.LanguageCode6Char = _Request.LanguageCode6Char;
        }
    }
}
