/*
 * Moves a dictation that the current typist has checked out either to partially transcribed,
 * keeping the playback position, or to transcribed and ready, resetting the position. It then
 * reports the player session to the back end and, on finish when the user's setting asks for it,
 * moves the file to the archive. The base Execute calls CheckDictationState, then DoOperation to
 * change _DictInfo. Because ShouldSaveModifiedDictInfo is not overridden here, Execute then saves
 * the properties and updates the cache before AfterDoOperation archives the file.
 */
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;
using System.IO;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;
using WebLogging = global::Web.Logging;
using BackEndHelper = Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy.BackEndHelper;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Performs Suspend abd Finish operations on a dictation.
    /// Both operations have very similar behavior, that's why they are handled by this class.
    /// </summary>
    public class FinishOrSuspendDictation : DictationOperationBase<FinishOrSuspendDictationRequest, EditDictationResult>
    {
        /// <summary>
        /// Set once in the constructor. It is true only for a Finish request when the user's
        /// MoveDictationsToArchive setting is on.
        /// </summary>
        private bool _MoveDictationsToArchive;

        public FinishOrSuspendDictation(FinishOrSuspendDictationRequest request)
            : base(request)
        {
            Logger.LogEnter();

            // _Request and _UserInfoProvider are already assigned by the base constructor, which
            // runs before this body.
            _MoveDictationsToArchive =
                _Request.EditDictationType == EditDictationType.Finish && _UserInfoProvider.MoveDictationsToArchive;
        }

        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToEditDictation"; }
        }

        protected override bool CheckDictationState()
        {
            // Only a typist who still holds the dictation in TranscriptionInProgress may suspend
            // or finish it. Otherwise Execute throws DictationChangedOnServerException.
            return IsTypist && _DictInfo.State == enDictationState.TranscriptionInProgress &&
                   _DictInfo.LastUserName == _UserInfoProvider.UserID;
        }

        protected override void DoOperation()
        {
            if (_Request.EditDictationType == EditDictationType.Suspend)
            {
                _DictInfo.State = enDictationState.TranscribedPartially;
                // Keeps the client's position so that a later check-out in EditDictation hands it
                // back through _Result.TranscriptionPosition.
                _DictInfo.TranscriptionPosition = _Request.TranscriptionPosition;
            }
            else if (_Request.EditDictationType == EditDictationType.Finish)
            {
                _DictInfo.State = enDictationState.TranscribedReady;
                _DictInfo.TranscriptionPosition = 0;
            }
            else
            {    // this should never happen
                // Any other request type ends here, and Execute turns the exception into an error
                // result using ErrorCode.
                throw new InvalidDataException();
            }

            _DictInfo.LastUserName = _UserInfoProvider.UserID;

            // Reporting failures are logged and swallowed, so the state change above is still
            // saved.
            try
            {
                //reporting for DSS

                var userInformationProvider = OF.GetInstance<UserInformationProvider>();
                
                 var sessionActivityStartTime = userInformationProvider.PlayerOpenBeginTimeUtc;
                 var sessionActivityEndTime = userInformationProvider.UtcNowWithTimezoneOffset;
                 // Truncated to whole seconds. For example, a session opened at 10:00:00 and ended
                 // at 10:02:30.7 gives 150.
                 var sessionDurationInSec = (int)(sessionActivityEndTime - sessionActivityStartTime).TotalSeconds;

                 BackEndHelper.I.AddDictationInformation(_DictInfo, new WebAccessUserDescriptor(userInformationProvider.UserID, userInformationProvider.Role),
                                                                    sessionActivityStartTime, sessionActivityEndTime,
                                                                    (int)_DictInfo.State, sessionDurationInSec, _DictInfo.DictationFileName,
                                                                    (int)_DictInfo.DictationType,
                                                                    DictationSubType.Live.ToString());
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        protected override void AfterDoOperation()
        {
            // Suspend requests, and Finish without the archive setting, stop here.
            if (!_MoveDictationsToArchive)
                return;

            try
            {
                // This runs after the base has already saved the new state. If archiving fails,
                // the error is only logged, the operation still reports success, and
                // DictationRemoved stays false.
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
