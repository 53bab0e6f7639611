/*
 * Exception for a setting value that failed validation or parsing; the message quotes both name
 * and value.
 */
using System;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class InvalidConfigurationValueException : Exception
    {
        public InvalidConfigurationValueException(string settingName, string value)
            : base("Invalid configuration value for setting " + settingName + " : " + value)
        {
        }
    }
}
