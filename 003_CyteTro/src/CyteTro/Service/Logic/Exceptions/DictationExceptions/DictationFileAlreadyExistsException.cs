/*
 * Exception type whose only own state is IsServerSideCopy, which is false unless the caller passes
 * true. The second constructor also wraps an inner exception, passing it to the base.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;
using System;

namespace CyteTro.Service.Logic.Exceptions.DictationExceptions
{
    public class DictationFileAlreadyExistsException : WebDriveServerBaseException
    {
        /// <summary>
        /// The private setter fixes the value once the constructor has run.
        /// </summary>
        public bool IsServerSideCopy { get; private set; }

        public DictationFileAlreadyExistsException(bool isServerSideCopy = false)
        {
            IsServerSideCopy = isServerSideCopy;
        }

        public DictationFileAlreadyExistsException(Exception innerException, bool isServerSideCopy = false) : base(
            innerException)
        {
            IsServerSideCopy = isServerSideCopy;
        }
    }
}
