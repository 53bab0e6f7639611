/*
 * Edit request that carries a new integer priority for one dictation.
 */
using System;
using System.Web;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class AssignPriorityToDictationRequest : EditDictationRequest
    {
        public Int32 Priority { get; set; }
    }
}
