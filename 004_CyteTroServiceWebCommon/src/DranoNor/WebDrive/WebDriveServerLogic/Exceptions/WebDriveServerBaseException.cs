/*
 * Base ApplicationException for server logic errors. The constructor that takes an inner exception
 * copies its Message, so passing null throws NullReferenceException before the base constructor
 * runs.
 */
using System;

namespace DranoNor.WebDrive.WebDriveServerLogic.Exceptions
{
    public class WebDriveServerBaseException : ApplicationException
    {
        public WebDriveServerBaseException()
            : base()
        {
        }

        public WebDriveServerBaseException(string message)
            : base(message)
        {
        }

        public WebDriveServerBaseException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
