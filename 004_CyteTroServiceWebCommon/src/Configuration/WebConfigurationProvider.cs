/*
 * Reads settings from the application's appSettings through ConfigurationManager. A missing key
 * yields null rather than an exception, so only the required-value check catches it.
 */
using System.Configuration;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class WebConfigurationProvider : IConfigurationProvider
    {
        public bool IsAvailable
        {
            get { return ConfigurationManager.AppSettings != null; }
        }

        public string GetSettingValue(string settingName)
        {
            return ConfigurationManager.AppSettings[settingName];
        }
    }
}
