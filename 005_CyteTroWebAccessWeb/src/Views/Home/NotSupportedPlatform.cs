/*
 * Shows a fixed, non-localized notice that the platform is not supported, inside the shared
 * layout. Unlike the browser notice, it offers no link onward.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Home
{
    using System.Web.Mvc;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Home/NotSupportedPlatform.cshtml")]
    public class NotSupportedPlatform : System.Web.Mvc.WebViewPage<dynamic>
    {
        public NotSupportedPlatform()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n<p class=\"notSupported\">This platform is not supported.");

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
