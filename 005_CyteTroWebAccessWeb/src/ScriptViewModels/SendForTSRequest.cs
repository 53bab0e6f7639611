/*
 * Edit request that sends a dictation along with a number of speakers.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SendForTSRequest : EditDictationRequest
    {
        public int NumberOfSpeakers { get; set; }
    }
}
