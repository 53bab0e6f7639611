using System;
using CyteTro.WebAccess.Web.Enums;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// Base of the login failures. The login page answers them with 403 and the name of
    /// LoginErrorCode as the status text.
    /// </summary>
    public abstract class LoginException : Exception
    {
        public LoginErrorCode LoginErrorCode { get; private set; }

        protected LoginException(LoginErrorCode loginErrorCode, string message, Exception innerException)
            : base(message ?? loginErrorCode.ToString(), innerException)
        {
            LoginErrorCode = loginErrorCode;
        }
    }
}
