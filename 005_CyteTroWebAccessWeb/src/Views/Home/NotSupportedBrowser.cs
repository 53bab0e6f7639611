/*
 * Tells the user that the browser is not supported, inside the shared layout. It links to the home
 * Index action with the not-supported URL resource as its id.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Home
{
    using System.Web.Mvc;
    using CyteTro.Web.Common.Resources;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Home/NotSupportedBrowser.cshtml")]
    public class NotSupportedBrowser : System.Web.Mvc.WebViewPage<dynamic>
    {
        public NotSupportedBrowser()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n<p class=\"notSupported\">This browser is not supported.");

WriteLiteral(" <a href=\"");

// Url.Action builds the address from routing, so the id value is URL-encoded by routing rather
// than written raw.
Write(Url.Action("Index", "Home", new { id = CommonStrings.NotSupportedBrowser_Url }));

WriteLiteral("\">");

Write(Strings.ClickHere);

WriteLiteral("</a>");

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
