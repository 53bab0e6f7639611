/*
 * Content response that also describes a dialog: its class name, title, button texts and a
 * transcriptionist flag.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class DisplayDialogResponseResult : GetContentResponseResult
	{
		public string DialogClass;
		public string DialogTitle;
		public string OKText;
		public string CancelText;
		public bool IsTranscriptionist;
	}
}
