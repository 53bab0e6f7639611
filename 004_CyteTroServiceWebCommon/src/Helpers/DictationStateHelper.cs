/*
 * Answers yes/no questions about a dictation's state, each method testing a value of the
 * Zentevik.GALNENIA.SpeechExec.DictController.enDictationState enum; one also takes the user's
 * role. The methods share no state and are virtual, so a subclass can change any single rule. Two
 * kinds of test appear. Some return true only for the states they list. Others list the states
 * that return false and answer true for every other state, including any state not named here. One
 * state can satisfy several predicates at once.
 */
using System;

namespace CyteTro.Service.Web.Common.Helpers
{
    public class DictationStateHelper
    {

        /// <summary>
        /// WAITNGF_TS also counts as already sent in IsAlreadySentForTSState, so the two predicates
        /// overlap on that state.
        /// </summary>
        public virtual Boolean IsQueuedForSpeechServiceState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            return ((state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_SR ||
                     state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_TS));
        }

        /// <summary>
        /// True for TRANSCRIPTION alone; that state is rejected by IsDeletableState,
        /// IsPrioritizableState and IsDictationPropertiesEditable.
        /// </summary>
        public virtual Boolean IsTranscriptionInProgressState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            return ((state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION));
        }

        public virtual Boolean IsTranscriptionSuspendedState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            return ((state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION_SUSPENDED));
        }

        public virtual Boolean IsRecordingSuspendedState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            return ((state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_SUSPENDED));
        }

        /// <summary>
        /// Allow-list of three states. None of them passes IsAlreadySentForTSState, since the two
        /// lists share no state. RECORDING_FINISHED, for example, returns false here.
        /// </summary>
        public virtual Boolean IsTSEligibleState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            return ((state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_SUSPENDED ||
                     state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_TOPROCESS ||
                     state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION_SUSPENDED));
        }

        /// <summary>
        /// INDB_SENT is also rejected by IsDeletableState, IsPrioritizableState and
        /// IsDictationPropertiesEditable.
        /// </summary>
        public virtual Boolean IsAlreadySentForTSState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            return ((state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_TS ||
                         state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.INDB_SENT));
        }

        /// <summary>
        /// Deny-list: only RECORDING_DELETED, TRANSCRIPTION, TRANSCRIPTION_DELETED and INDB_SENT
        /// return false. Every other state returns true, so WAITNGF_SR and WAITNGF_TS are
        /// deletable.
        /// </summary>
        public virtual Boolean IsDeletableState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            switch (state)
            {
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_DELETED:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION_DELETED:
                    return false;
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.INDB_SENT:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The same deny-list as IsDeletableState plus WAITNGF_TS, so WAITNGF_TS is deletable but
        /// not prioritizable; any state not listed returns true.
        /// </summary>
        public virtual Boolean IsPrioritizableState(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            switch (state)
            {
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_DELETED:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION_DELETED:
                    return false;
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_TS:
                    return false;
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.INDB_SENT:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Roles other than Author and Transcriptionist always get false. Both roles may open
        /// RECORDING_FINISHED and RECORDING_TOPROCESS. Authors also get RECORDING_SUSPENDED, while
        /// Transcriptionists get TRANSCRIPTION_SUSPENDED and TRANSCRIPTION instead. For example,
        /// RECORDING_SUSPENDED with Transcriptionist returns false. Types.UserRole resolves to
        /// CyteTro.Service.Web.Common.Types.UserRole.
        /// </summary>
        public virtual Boolean IsSupportedToOpenInPlayer(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state, Types.UserRole userRole)
        {
            if (userRole == Types.UserRole.Author && (state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_FINISHED ||
                                                      state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_TOPROCESS ||
                                                      state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_SUSPENDED))
            {
                return true;
            }
            else if (userRole == Types.UserRole.Transcriptionist && (state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_FINISHED ||
                                                                     state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_TOPROCESS ||
                                                                     state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION_SUSPENDED ||
                                                                     state == Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION
                                                        ))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deny-list of nine states, covering the waiting, uploading, recording, transcription,
        /// deleted and sent states. The rest, such as RECORDING_FINISHED, RECORDING_TOPROCESS,
        /// RECORDING_SUSPENDED and TRANSCRIPTION_SUSPENDED, return true.
        /// </summary>
        public virtual Boolean IsDictationPropertiesEditable(Zentevik.GALNENIA.SpeechExec.DictController.enDictationState state)
        {
            switch (state)
            {
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.RECORDING_DELETED:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.INDB_SENT:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_SR:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.UPLOADING:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_TT:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.WAITNGF_TS:
                case Zentevik.GALNENIA.SpeechExec.DictController.enDictationState.TRANSCRIPTION_DELETED:
                    return false;
                default:
                    return true;
            }
        }

    }
}
