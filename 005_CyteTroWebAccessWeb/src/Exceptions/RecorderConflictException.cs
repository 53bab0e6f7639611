using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when an uploaded recorder chunk does not fit the recording's current position.
    /// </summary>
    public class RecorderConflictException : Exception
    {
        public RecorderConflictException()
        {
        }
    }
}
