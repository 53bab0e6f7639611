/*
 * Operation response returning the finalized dictation's name and its new ID.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class FinalizeUploadDictationResult : OperationResponseResult
    {
        public string DictationName;
        public string NewDictationID;
    }
}
