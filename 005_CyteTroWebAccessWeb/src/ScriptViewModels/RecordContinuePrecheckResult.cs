/*
 * Precheck response telling whether the dictation's PCM WAV header is supported.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class RecordContinuePrecheckResult : OperationResponseResult
    {
        public bool IsDictationPCMWAVHeaderSupported;
    }
}
