/*
 * Requests a dictation state change. DeleteRejectedState defaults to true when the request leaves
 * it out.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class ChangeStateRequest : EditDictationRequest
    {
        public int NewState { get; set; }
        public bool SetTranscriptionPositionToZero { get; set; }
        public bool DeleteRejectedState { get; set; } = true;
    }
}
