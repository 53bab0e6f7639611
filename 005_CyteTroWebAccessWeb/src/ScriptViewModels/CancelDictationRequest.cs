/*
 * Edit request to cancel a dictation; it adds nothing to the inherited identifiers.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class CancelDictationRequest : EditDictationRequest
    {
    }
}
