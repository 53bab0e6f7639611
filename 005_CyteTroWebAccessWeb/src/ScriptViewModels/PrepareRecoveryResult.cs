/*
 * Recovery preparation response with error text, a new-dictation flag, progress information and
 * the affected dictation ID.
 */
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Helpers;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class PrepareRecoveryResult : OperationResponseResult
    {
        public string ErrorText;
        public bool IsNewDictation;
        public PrepareRecoveryInprogress Inprogress;
        public string DictationID;
    }
}
