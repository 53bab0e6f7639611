using System;

namespace CyteTro.Web.Common.Exceptions
{
    /// <summary>
    /// An error whose message may be shown to the user as it is.
    /// </summary>
    public class CyteTroWebException : Exception
    {
        public CyteTroWebException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
