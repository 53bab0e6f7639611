/*
 * Submits a dictation to the transcription service by posting it with the requested state
 * TSInProgress. It is allowed only when the speech service and TS are both enabled and the
 * dictation's state is eligible. The speaker count comes from the request and the language from
 * the dictation's stored speech recognition language code.
 */
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public class SendDictationForTS : SpeechServiceAddOperationBase<SendForTSRequest>
    {
        public SendDictationForTS(SendForTSRequest request)
            : base(request)
        {
            Logger.LogEnter();
            _ErrorCode = "FailedToSendDictationForTS";
            _DictationEncryptedErrorCode = "DictationCannotBeSentForTS_DictationEncrypted";
        }

        protected override string ErrorCode
        {
            get { return _ErrorCode; }
        }

        protected override enDictationState _RequestedState
        {
            get { return enDictationState.TSInProgress; }
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            // If any condition is false, Execute throws DictationChangedOnServerException before
            // anything is posted.
            return _UserInfoProvider.IsSpeechServiceEnabled && _UserInfoProvider.TSIsEnabled && _DictStateHelper.IsTSEligibleState(_DictInfo.State);
        }

        protected override void SetSpeechServerDictationCustomProperties()
        {
            Logger.LogEnter();
            // Values set here go into the JSON body, because serialization happens right after
            // this hook returns.
            _NewSpeechServiceDictation.NumberOfSpeakers = _Request.NumberOfSpeakers;
            _NewSpeechServiceDictation.LanguageCode6Char = _DictInfo.CyteTroSpeechRecLanguageCode6Char;
        }
    }
}
