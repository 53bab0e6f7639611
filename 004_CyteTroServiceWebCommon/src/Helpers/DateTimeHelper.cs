/*
 * Wraps the current UTC time and DateTime.Parse in virtual methods that a subclass can override.
 * Parse uses the current culture.
 */
using System;

namespace CyteTro.Service.Web.Common.Helpers
{
    public class DateTimeHelper
    {
        public DateTimeHelper()
        {
        }

        public virtual DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }

        public virtual DateTime Parse(string value)
        {
            return DateTime.Parse(value);
        }
    }
}
