namespace MivoRio.UploadService.Helpers
{
    using System.Windows;
    using System.Windows.Interop;
    using NLog;

    /// <summary>
    /// Simple access to registry key under HKCU\Software\Zentevik Speech\MivoRio Upload Client
    /// </summary>
    static class RegistryHelper
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private const string RegistryKeyName = @"\Software\Zentevik Speech\MivoRio Upload Client";

        /// <summary>
        /// Read value from the registry. Priority is local HKCU, local HKLM, default
        /// </summary>
        public static string GetValue(string valueName, string defaultValue, bool localMachineOnly = false)
        {
            logger.Enter(valueName, defaultValue, localMachineOnly);

            string result = null;

            // HKCU is read first so a per-user setting overrides the machine-wide one.
            if (!localMachineOnly)
            {
                // A missing key or value gives null; a value of a non-string type also becomes
                // null through as, and falls through to HKLM.
                result = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER" + RegistryKeyName, valueName, null) as string;
            }

            if (result == null)
            {
                result = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE" + RegistryKeyName, valueName, null) as string;
            }

            // Only null falls back to the default; an empty string stored in the registry is
            // returned as is.
            if (result == null)
            {
                return defaultValue;
            }

            logger.Debug(() => $"setting value: {result}");
            return result;
        }

        /// <summary>
        /// Writes value to the registry (HKCU)
        /// </summary>
        public static void SetValue(string valueName, string newValue)
        {
            logger.Enter(valueName, newValue);

            // Registry.SetValue creates the key if needed; writes always go to HKCU, which
            // GetValue reads first.
            Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER" + RegistryKeyName, valueName, newValue);
        }
    }
}
