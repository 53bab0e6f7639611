/*
 * Response for opening a dictation, returning its row model and a version string.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class OpenDictationResult : OperationResponseResult
    {
        public string Version { get; set; }
        public Dictation Dictation { get; set; }
    }
}
