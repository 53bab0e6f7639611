/*
 * Finish or suspend dialog response that also lists unsupported attachment extensions.
 */
using CyteTro.WebAccess.Web.Helpers;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
	public class RequestFinishSuspendDictationFormResponse : DisplayDialogResponseResult
	{
		public string[] UnsupportedAttachmentExtensions { get; set; }
	}
}
