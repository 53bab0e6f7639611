/*
 * Holds a dictation name and a new-dictation dialog value as public fields.
 */
namespace CyteTro.WebAccess.Web.Helpers
{
    public class FinishPollResult
    {
        public string DictationName;
        public string NewDictationDialog;
    }
}
