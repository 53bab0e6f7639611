using System;
using CyteTro.WebAccess.Web.Enums;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// The user has no settings under the SEE root.
    /// </summary>
    public class LoginUserNotFoundInSEERootException : LoginException
    {
        public LoginUserNotFoundInSEERootException(string message, Exception innerException = null)
            : base(LoginErrorCode.UserNotFoundInSEERoot, message, innerException)
        {
        }
    }
}
