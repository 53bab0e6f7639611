/*
 * Exception raised when the same setting name is initialized a second time; the message names it.
 */
using System;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class SettingIsAlreadyInitializedException : Exception
    {
        public SettingIsAlreadyInitializedException(string settingName)
            : base(String.Format("Setting {0} is already initialized", settingName))
        {
        }
    }
}
