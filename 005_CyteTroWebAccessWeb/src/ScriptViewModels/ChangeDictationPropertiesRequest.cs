/*
 * Request carrying a single GetDictPropType value that selects the dictation property kind.
 */
using Zentevik.GALNENIA.SpeechExec.DictController;
using System.Web;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class ChangeDictationPropertiesRequest
    {
        public GetDictPropType DictPropType { get; set; }
    }
}
