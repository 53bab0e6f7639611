/*
 * Renders the notification settings dialog from the user's notification settings: a header, then
 * one checkbox each for IsUnreadEnabled, ReminderAndCounterEnabled and SoundNotificationEnabled.
 * Each box is ticked when its setting is true.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_NotificationSettingsForm.cshtml")]
    public class NotificationSettingsForm : System.Web.Mvc.WebViewPage<CyteTro.Service.Logic.Model.UserNotificationSettings>
    {
        public NotificationSettingsForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("<p class=\"uploadFormText noSelect\">");

Write(Strings.NotificationSettingsForm_BrowserNotificationHeader);

WriteLiteral("</p>\r\n");

// The checkbox ids are what identifies each setting. The inputs carry no name attribute, so a
// plain form post would not include them; reading them back has to go by id.
WriteLiteral("<div><label><input type=\"checkbox\" id=\"chkIsUnreadEnabled\"");

if (Model.IsUnreadEnabled)
{
WriteLiteral(" checked=\"checked\"");
}

WriteLiteral(" /> ");

Write(Strings.NotificationSettingsForm_IsUnreadEnabledCheck);

WriteLiteral("</label></div>\r\n");

WriteLiteral("<div><label><input type=\"checkbox\" id=\"chkReminderAndCounterEnabled\"");

if (Model.ReminderAndCounterEnabled)
{
WriteLiteral(" checked=\"checked\"");
}

WriteLiteral(" /> ");

Write(Strings.NotificationSettingsForm_ReminderAndCounterEnabledCheck);

WriteLiteral("</label></div>\r\n");

// Each checkbox sits inside its label, so clicking the text toggles the box, and an unticked box
// writes no checked attribute.
WriteLiteral("<div><label><input type=\"checkbox\" id=\"chkSoundNotificationEnabled\"");

if (Model.SoundNotificationEnabled)
{
WriteLiteral(" checked=\"checked\"");
}

WriteLiteral(" /> ");

Write(Strings.NotificationSettingsForm_SoundNotificationEnabledCheck);

WriteLiteral("</label></div>\r\n");

        }
    }
}
#pragma warning restore 1591
