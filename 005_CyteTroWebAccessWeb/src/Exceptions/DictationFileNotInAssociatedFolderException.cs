using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when a dictation file is not found in the folder it was requested from.
    /// </summary>
    public class DictationFileNotInAssociatedFolderException : Exception
    {
        public DictationFileNotInAssociatedFolderException()
        {
        }
    }
}
