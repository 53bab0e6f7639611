/*
 * Exception a provider throws when asked for a setting name it does not hold; its message includes
 * that name.
 */
using System;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class InvalidConfigurationSettingNameException : Exception
    {
        public InvalidConfigurationSettingNameException(string settingName)
            : base("Invalid configuration setting name : " + settingName)
        {
        }
    }
}
