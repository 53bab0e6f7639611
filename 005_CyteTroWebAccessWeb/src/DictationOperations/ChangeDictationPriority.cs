using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Assigns the requested priority to a dictation (the toolbar's assign and remove priority).
    /// </summary>
    public class ChangeDictationPriority : DictationOperationBase<AssignPriorityToDictationRequest, ModifyDictationResult>
    {
        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToAssignPriorityToDictation"; }
        }

        public ChangeDictationPriority(AssignPriorityToDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            return _DictStateHelper.IsPrioritizableState(_DictInfo.State);
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();
            _DictInfo.Priority = _Request.Priority;
        }
    }
}
