using System;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Thrown when the user has no status folder, so the folder tree cannot be built.
    /// </summary>
    public class FolderListException : Exception
    {
        public FolderListException()
        {
        }
    }
}
