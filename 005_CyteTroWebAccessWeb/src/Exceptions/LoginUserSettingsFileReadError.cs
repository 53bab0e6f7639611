using System;
using CyteTro.WebAccess.Web.Enums;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// The user's settings file exists but cannot be opened.
    /// </summary>
    public class LoginUserSettingsFileReadError : LoginException
    {
        public LoginUserSettingsFileReadError(Exception innerException)
            : base(LoginErrorCode.UserSettingsFileReadError, null, innerException)
        {
        }
    }
}
