/*
 * Password error type that carries no message and sits under the WebDriveServerBaseException
 * hierarchy.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.ActivationExceptions
{
    public class InvalidPasswordException : WebDriveServerBaseException
    {
        public InvalidPasswordException()
            : base()
        {
        }
    }
}
