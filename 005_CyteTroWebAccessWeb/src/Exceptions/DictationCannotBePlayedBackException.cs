using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when a dictation is opened in the player while its state does not allow playback or preview.
    /// </summary>
    public class DictationCannotBePlayedBackException : Exception
    {
        public DictationCannotBePlayedBackException()
        {
        }
    }
}
