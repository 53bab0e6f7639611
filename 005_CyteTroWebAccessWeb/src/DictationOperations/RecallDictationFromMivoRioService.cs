/*
 * Asks the speech service to drop this dictation by sending DELETE to the dictations URL with the
 * dictation's id appended. The only check is that the user has the speech service enabled,
 * whatever state the dictation is in.
 */
using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public class RecallDictationFromMivoRioService : SpeechServiceOperationBase<EditDictationRequest>
    {
        public RecallDictationFromMivoRioService(EditDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();
            _ErrorCode = "FailedToRecallDictationFromMivoRioService";
        }

        protected override string ErrorCode
        {
            get { return _ErrorCode; }
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            return _UserInfoProvider.IsSpeechServiceEnabled;
        }

        protected override void SetSpeechServiceRequestUrlPostfix()
        {
            Logger.LogEnter();
            _SpeechServiceUrl = _SpeechServiceUrl + "/" + _DictInfo.DictationId;
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();
            CallSpeechService("DELETE");
        }
    }
}
