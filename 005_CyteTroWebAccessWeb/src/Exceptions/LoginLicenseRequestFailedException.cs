using System;
using CyteTro.WebAccess.Web.Enums;

namespace CyteTro.WebAccess.Web.Exceptions
{
    /// <summary>
    /// The licence server gave the user no seat.
    /// </summary>
    public class LoginLicenseRequestFailedException : LoginException
    {
        public LoginLicenseRequestFailedException(Exception innerException)
            : base(LoginErrorCode.LicenseRequestFailed, null, innerException)
        {
        }
    }
}
