/*
 * Dialog response that also carries the user's notification settings.
 */
using CyteTro.Service.Logic.Model;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class DisplayNotificationSettingsFormResponseResult : DisplayDialogResponseResult
    {
        public UserNotificationSettings Data;
    }
}
