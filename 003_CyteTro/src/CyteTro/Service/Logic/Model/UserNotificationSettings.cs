/*
 * Three independent notification on/off flags, each false until set.
 */
namespace CyteTro.Service.Logic.Model
{
    public class UserNotificationSettings
    {
        public bool IsUnreadEnabled { get; set; }
        public bool ReminderAndCounterEnabled { get; set; }
        public bool SoundNotificationEnabled { get; set; }
    }
}
