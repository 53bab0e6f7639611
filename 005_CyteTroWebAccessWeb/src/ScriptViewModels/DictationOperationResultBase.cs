/*
 * Operation response extended with a dictation-removed flag and a download ID.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class DictationOperationResultBase : OperationResponseResult
    {
        public bool DictationRemoved;
        public int DownloadID;
    }
}
