using System;
using System.Web;

namespace CyteTro.Web.Common.Helpers
{
    /// <summary>
    /// Cookies of the current request and response. The user's settings are kept in them for a
    /// year.
    /// </summary>
    public static class CookieHelper
    {
        public static void AddCookie(string name, string value)
        {
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(name, value) { Expires = DateTime.Now.AddYears(1) });
        }

        /// <summary>
        /// True only for the value "1", the way AddCookie callers store a true flag.
        /// </summary>
        public static bool GetCookieBoolValueFromCurrentRequest(string name)
        {
            return HttpContext.Current?.Request.Cookies[name]?.Value == "1";
        }
    }
}
