using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when a transcriptionist works on a dictation of an author not associated with them.
    /// </summary>
    public class TranscriptionistNotAssociatedToAuthorException : Exception
    {
        public TranscriptionistNotAssociatedToAuthorException()
        {
        }
    }
}
