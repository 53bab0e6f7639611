using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when a dictation is not eligible to be sent to the transcription service.
    /// </summary>
    public class DictationCannotBeSentForTSException : Exception
    {
        public DictationCannotBeSentForTSException()
        {
        }
    }
}
