using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Helpers
{
    public static class HtmlExtensions
    {
        static public bool IsDebug(this HtmlHelper htmlHelper)
        {
#if DEBUG
            return true;
#else
			return false;
#endif
        }
    }
}
