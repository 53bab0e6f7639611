using System;
using System.IO;
using System.Linq;
using CyteTro.Service.Web.Common.Configuration;
using CyteTro.Service.Web.Common.Types;

namespace CyteTro.WebAccess.Web
{
    /// <summary>
    /// The web application's settings, read once per instance from the provider (the appSettings of
    /// Web.config by default). Every setting is optional: a missing number takes its default, a
    /// missing text is null.
    /// </summary>
    public class WebAccessConfigurationSettings : ConfigurationSettingsBase
    {
        public const string Key_SEERootDirectory = "SEERootDirectory";
        public const string Key_ProgramDataDirectory = "ProgramDataDirectory";
        public const string Key_NumberOfDictationsPerPage = "NumberOfDictationsPerPage";
        public const string Key_AutoRefreshTimeInSeconds = "AutoRefreshTimeInSeconds";
        public const string Key_FootControlButtons = "FootControlButtons";
        public const string Key_LinkLocalServiceInstaller = "LinkLocalServiceInstaller";
        public const string Key_LinkLocalServiceInstaller4Mac = "LinkLocalServiceInstaller4Mac";
        public const string Key_LinkLoggedOffUrl = "LinkLoggedOffUrl";
        public const string Key_LinkSupportUrl = "LinkSupportUrl";
        public const string Key_MainOnlineHelpURL = "MainOnlineHelpURL";

        /// <summary>
        /// Root folder of the SpeechExec Enterprise settings (group, system and user settings).
        /// </summary>
        public string SEERootDirectory { get; private set; }

        /// <summary>
        /// Folder of the application's own data: web recordings in progress and dictation history.
        /// Defaults to a folder under the common application data folder.
        /// </summary>
        public string ProgramDataDirectory { get; private set; }

        public int NumberOfDictationsPerPage { get; private set; }

        public int AutoRefreshTimeInSeconds { get; private set; }

        /// <summary>
        /// Default foot control assignment: one integer per FootControlButtonEnum value, comma
        /// separated.
        /// </summary>
        public string FootControlButtons { get; private set; }

        public string LinkLocalServiceInstaller { get; private set; }

        public string LinkLocalServiceInstaller4Mac { get; private set; }

        public string LinkLoggedOffUrl { get; private set; }

        public string LinkSupportUrl { get; private set; }

        /// <summary>
        /// May hold the placeholder {{user_role}}.
        /// </summary>
        public string MainOnlineHelpURL { get; private set; }

        public WebAccessConfigurationSettings()
            : this(new WebConfigurationProvider())
        {
        }

        public WebAccessConfigurationSettings(IConfigurationProvider provider)
            : base(provider)
        {
            SEERootDirectory = InitSetting(Key_SEERootDirectory, false);
            ProgramDataDirectory = InitSetting(Key_ProgramDataDirectory, false)
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CyteTro", "WebAccess");
            NumberOfDictationsPerPage = InitSettingInt(Key_NumberOfDictationsPerPage, false, v => v > 0, 50);
            AutoRefreshTimeInSeconds = InitSettingInt(Key_AutoRefreshTimeInSeconds, false, v => v >= 0, 60);
            FootControlButtons = InitSetting(Key_FootControlButtons, false, IsValidFootControlButtons);
            LinkLocalServiceInstaller = InitSetting(Key_LinkLocalServiceInstaller, false);
            LinkLocalServiceInstaller4Mac = InitSetting(Key_LinkLocalServiceInstaller4Mac, false);
            LinkLoggedOffUrl = InitSetting(Key_LinkLoggedOffUrl, false);
            LinkSupportUrl = InitSetting(Key_LinkSupportUrl, false);
            MainOnlineHelpURL = InitSetting(Key_MainOnlineHelpURL, false);
        }

        private static bool IsValidFootControlButtons(string value)
        {
            if (value == null)
                return true;

            string[] buttons = value.Split(',');
            int button;
            return buttons.Length == Enum.GetNames(typeof(FootControlButtonEnum)).Length
                && buttons.All(b => int.TryParse(b, out button));
        }
    }
}
