using System.Web;

namespace CyteTro.Web.Common.Helpers
{
    /// <summary>
    /// Browser checks from the current request's user agent.
    /// </summary>
    public class BrowserHelper
    {
        private static readonly string[] MobileMarkers = { "Mobi", "Android", "iPhone", "iPad" };

        private static string UserAgent
        {
            get { return HttpContext.Current?.Request.UserAgent ?? ""; }
        }

        public static bool IsIE11
        {
            get { return UserAgent.Contains("Trident/7.0") && UserAgent.Contains("rv:11"); }
        }

        /// <summary>
        /// Internet Explorer before 11 and mobile devices are not supported.
        /// </summary>
        public bool IsBrowserSupported()
        {
            return !UserAgent.Contains("MSIE ") && !IsMobileDevice();
        }

        public bool IsMobileDevice()
        {
            foreach (string marker in MobileMarkers)
            {
                if (UserAgent.Contains(marker))
                    return true;
            }
            return false;
        }
    }
}
