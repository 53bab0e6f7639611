/*
 * String constants whose values match their own names. They identify templates for dictation
 * items, files to upload, page navigation, reminders and the mini player.
 */
namespace CyteTro.WebAccess.Web.Hardcodes
{
    public static class TemplateIDs
    {
        public const string DictationItemTemplate = "DictationItemTemplate";
        public const string FileToUploadTemplate = "FileToUploadTemplate";
        public const string PageNavigationItemTemplate = "PageNavigationItemTemplate";
        public const string ReminderItemTemplate = "ReminderItemTemplate";
        public const string miniPlayerTemplate = "miniPlayerTemplate";
    }
}
