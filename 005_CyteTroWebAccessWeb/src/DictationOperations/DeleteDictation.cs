using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictControllerExtensions;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;
using CyteTro.Core.Web;
using CyteTro.Service.Logic.Exceptions.DictationExceptions;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;
using WebLogging = global::Web.Logging;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Performs Delete operation on a dictation.
    /// </summary>
    public class DeleteDictation : DictationOperationBase<EditDictationRequest, EditDictationResult>
    {
        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToDeleteDictation"; }
        }

        /// <summary>
        /// The dictation file is deleted, so there is nothing left to save; the base class skips
        /// SaveDictationProperties and the cache update.
        /// </summary>
        protected override bool ShouldSaveModifiedDictInfo { get { return false; } }

        /// <summary>
        /// Deletion is refused while the dictation is with the transcription or speech-recognition
        /// service, or while a recall from it has been rejected.
        /// </summary>
        private List<enDictationState> _DictationStateBlacklist = new List<enDictationState>
        {
            enDictationState.TSInProgress, enDictationState.SRInProgress, enDictationState.TSRecallRejected
        };

        public DeleteDictation(EditDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        /// <summary>
        /// We want to allow the user to easily delete a dictation found in the CorruptedDictations
        /// special directory even before we do the dictation health check that would detect that storage is blocked
        /// therefore if this error occurs - it means the dictation was already deleted by the OPS or SpeechMike,
        /// and given the context of this sub-class, we can to continue with our work
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        protected override OperationAfterGetDictProps OnFileNotFoundWhenGettingDictProps(Exception ex)
        {
            // A missing file means the dictation is already gone; the base has already dropped it
            // from the cache, so Execute reports success without running the remaining steps.
            return OperationAfterGetDictProps.SkipFurtherSteps;
        }

        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            // A false result makes Execute throw DictationChangedOnServerException before anything
            // is deleted.
            return !_DictationStateBlacklist.Contains(_DictInfo.State);
        }

        /// <summary>
        /// Deletes dictation
        /// </summary>
        protected override void DoOperation()
        {
            Logger.LogEnter();
            // The cache entry is removed only after the file delete returns; if the delete throws,
            // the cache is left unchanged.
            OF.GetInstance<DictationPropertyControl>().GetDictationControllerFileManager().Delete(_DictationFullPath);
            RemoveItemFromCache();
        }
    }
}
