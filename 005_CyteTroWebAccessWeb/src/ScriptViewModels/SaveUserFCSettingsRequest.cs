/*
 * Request carrying the user's foot control button assignments as integers.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SaveUserFCSettingsRequest
    {
        public int[] FootControlButtons { get; set; }
    }
}
