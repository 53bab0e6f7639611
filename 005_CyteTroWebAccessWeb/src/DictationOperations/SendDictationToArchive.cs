using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public class SendDictationToArchive : DictationOperationBase<EditDictationRequest, EditDictationResult>
    {
        public SendDictationToArchive(EditDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }
        /// <summary>
        /// Code of the error message which
        /// will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToEditDictation"; }
        }

        protected override bool CheckDictationState()
        {
            // An archiving request for a state that cannot be archived fails with a
            // dictation-changed error.
            return _DictHelper.CanBeSentToArchive(_DictInfo.State);
        }

        /// <summary>
        /// All the work is in AfterDoOperation, after Execute has saved the LastModified stamp.
        /// </summary>
        protected override void DoOperation()
        {
            //nothing to do
        }

        protected override void AfterDoOperation()
        {
            try
            {
                // A move failure is only logged; the client still gets success, with
                // DictationRemoved false.
                _DictHelper.MoveDictationToArchive(_DictationFullPath, _UserInfoProvider);
                RemoveItemFromCache();
                _Result.DictationRemoved = true;
            }
            catch (Exception ex)
            {
                Logger.LogErrorC(ex);
            }
        }
    }
}
