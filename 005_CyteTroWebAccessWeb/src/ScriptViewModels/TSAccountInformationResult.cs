/*
 * Operation result adding one multi-speaker transcription flag to the base response.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class TSAccountInformationResult : OperationResponseResult
    {
        public bool TSAllowMultiSpeakerTranscriptions;
    }
}
