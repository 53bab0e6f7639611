using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when the attachment of a dictation is requested but the dictation has none.
    /// </summary>
    public class DictationNotHavingAttachmentException : Exception
    {
        public DictationNotHavingAttachmentException()
        {
        }
    }
}
