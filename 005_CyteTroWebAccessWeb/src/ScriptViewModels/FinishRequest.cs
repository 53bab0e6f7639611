/*
 * Request carrying the final text and a new dictation name.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class FinishRequest : RequestParamsBase
    {
        public string FinalText { get; set; }
        public string NewDictationName { get; set; }
    }
}
