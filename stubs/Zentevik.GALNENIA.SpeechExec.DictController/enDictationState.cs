// Stand-in for the dictation state enum of the maker's dictation controller library (not available).
// The callers use two naming families: upper-case (RECORDING_*, TRANSCRIPTION_*, WAITNGF_*, ...) and
// Pascal-case (New, Pending, InProgress, ...). Where a Pascal name is the same step of the workflow
// as an upper-case one (the web recorder's Finished/Suspended, an uploaded file pending transcription,
// a typist's check-out and suspend, queued at the speech service) it is the same value, so that the
// state checks of 004's DictationStateHelper see what 005's operations set. The dictation .xml
// stores the state by name.
namespace Zentevik.GALNENIA.SpeechExec.DictController
{
	public enum enDictationState
	{
		RECORDING = 0,
		RECORDING_SUSPENDED = 1,
		RECORDING_FINISHED = 2,
		RECORDING_TOPROCESS = 3,
		RECORDING_DELETED = 4,
		TRANSCRIPTION = 5,
		TRANSCRIPTION_SUSPENDED = 6,
		TRANSCRIPTION_DELETED = 7,
		UPLOADING = 8,
		WAITNGF_SR = 9,
		WAITNGF_TS = 10,
		WAITNGF_TT = 11,
		INDB_SENT = 12,

		New = 20,
		Pending = 21,
		TranPending = RECORDING_TOPROCESS,
		InProgress = 23,
		Idle = 24,
		Finished = RECORDING_FINISHED,
		Suspended = RECORDING_SUSPENDED,
		Cancelled = 27,
		Completed = 28,
		Signed = 29,
		ReturnedToAuthor = 30,
		ForTS = 31,
		ForSR = 32,
		TSInProgress = WAITNGF_TS,
		SRInProgress = WAITNGF_SR,
		TSEditInProgress = 35,
		TSRecallRejected = 36,
		TranscriptionInProgress = TRANSCRIPTION,
		TranscribedPartially = TRANSCRIPTION_SUSPENDED,
		TranscribedReady = 39,
	}
}
