/*
 * Numeric login error codes: user and settings failures use 1000 to 1020, and a licence failure
 * uses 2000.
 */
namespace CyteTro.WebAccess.Web.Enums
{
    public enum LoginErrorCode
    {
        UserNotFoundInSEERoot = 1000,
        UserRoleNotFound = 1010,
        UserSettingsFileReadError = 1020,
        LicenseRequestFailed = 2000,
    }
}
