using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.UserExceptions
{
    /// <summary>
    /// Exception, to be thrown when a specified user is not found in the database.
    /// </summary>
    public class UserNotFoundException : WebDriveServerBaseException
    {
        /// <summary>
        /// Carries no user id, unlike SubscriptionNotFoundException, which records AccountId.
        /// </summary>
        public UserNotFoundException()
        { }
    }
}
