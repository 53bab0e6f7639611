/*
 * Request carrying the player's winding speed and its auto-backspace time in milliseconds.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SaveUserPlayerSettingsRequest
    {
        public int WindingSpeed { get; set; }
        public int AutoBackspaceMs { get; set; }
    }
}
