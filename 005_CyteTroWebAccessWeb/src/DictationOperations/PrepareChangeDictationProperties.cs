/*
 * Wraps the inherited state change so that several active or inactive states are also refused. It
 * records the prior state for a possible revert and stamps the current user as last user once the
 * base change has run.
 */
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Service.Web.Common.Resources;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System.Collections.Generic;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;
using WebLogging = global::Web.Logging;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public class PrepareChangeDictationProperties : ChangeDictationState
    {
        public PrepareChangeDictationProperties(ChangeStateRequest request)
            : base(request)
        {
            Logger.LogEnter();

            _DictationStateBlacklist.AddRange(new List<enDictationState>
            {
                enDictationState.TSRecallRejected, enDictationState.Cancelled, enDictationState.Idle, enDictationState.TranscriptionInProgress, enDictationState.SRInProgress,
                enDictationState.TSInProgress, enDictationState.TSEditInProgress
            });
        }

        /// <summary>
        /// Because this is true, Execute copies State and LastUserName into the user information
        /// provider before DoOperation changes them, so they can be restored later.
        /// </summary>
        protected override bool IsCancelable { get { return true; } }

        protected override void DoOperation()
        {
            Logger.LogEnter();

            base.DoOperation();

            _DictInfo.LastUserName = _UserInfoProvider.UserID;
        }
    }
}
