using System;
using CyteTro.WebAccess.Web.Enums;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// The user's settings hold no settings for the role the user logs in with.
    /// </summary>
    public class LoginUserRoleNotFoundException : LoginException
    {
        public LoginUserRoleNotFoundException(string message, Exception innerException)
            : base(LoginErrorCode.UserRoleNotFound, message, innerException)
        {
        }
    }
}
