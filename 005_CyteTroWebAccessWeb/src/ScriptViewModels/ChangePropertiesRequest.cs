/*
 * Carries editable metadata fields for one dictation, together with a priority flag and an
 * ignorestate switch. The dictation identifiers come from EditDictationRequest.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class ChangePropertiesRequest : EditDictationRequest
    {
        public string title { get; set; }
        public string filename { get; set; }
        /// <summary>
        /// Here priority is a bool, unlike the integer Priority in
        /// AssignPriorityToDictationRequest.
        /// </summary>
        public bool priority { get; set; }
        public string author { get; set; }
        public string worktype { get; set; }
        public string category { get; set; }
        public string comment { get; set; }
        public string assignedto { get; set; }
        public string custom1 { get; set; }
        public string custom2 { get; set; }
        public string custom3 { get; set; }
        public string custom4 { get; set; }
        public string custom5 { get; set; }
        public string department { get; set; }
        public string keyword { get; set; }
        public string barcode { get; set; }

        public bool ignorestate { get; set; }
    }
}
