/*
 * Edit request to finish or suspend a dictation at a transcription position.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class FinishOrSuspendDictationRequest : EditDictationRequest
    {
        public int TranscriptionPosition { get; set; }
    }
}
