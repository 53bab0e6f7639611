/*
 * Request carrying the target dictation state as an enDictationState value.
 */
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class ChangeDictationStateRequest
    {
        public enDictationState DictationState { get; set; }
    }
}
