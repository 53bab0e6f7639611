/*
 * Exception used to signal that no configuration source can be read; it carries a fixed message.
 */
using System;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class ConfigurationEnvironmentNotAvailableException : Exception
    {
        public ConfigurationEnvironmentNotAvailableException()
            : base("Configuration environment not available")
        {
        }
    }
}
