using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when a dictation is not eligible to be sent for speech recognition.
    /// </summary>
    public class DictationCannotBeSentForSRException : Exception
    {
        public DictationCannotBeSentForSRException()
        {
        }
    }
}
