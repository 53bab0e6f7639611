/*
 * Edit request that sends a dictation along with a six-character language code.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
	public class SendForSRRequest : EditDictationRequest
	{
		public string LanguageCode6Char { get; set; }
	}
}
