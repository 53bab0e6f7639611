using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when an uploaded recorder chunk arrives for a recording that no longer exists.
    /// </summary>
    public class RecorderGoneException : Exception
    {
        public RecorderGoneException()
        {
        }
    }
}
