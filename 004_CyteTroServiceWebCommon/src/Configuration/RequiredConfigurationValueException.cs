/*
 * Exception for a required setting whose value is null, empty or whitespace; the message names the
 * setting.
 */
using System;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class RequiredConfigurationValueException : Exception
    {
        public RequiredConfigurationValueException(string settingName)
            : base("Required configuration value for setting " + settingName + " is missing")
        {
        }
    }
}
