/*
 * Renders the logged-off notice inside the shared layout, ending with a link back whose address is
 * the model string.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Account
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/LoggedOff.cshtml")]
    public class LoggedOff : System.Web.Mvc.WebViewPage<string>
    {
        public LoggedOff()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n<p class=\"loggedOff\">You have been logged off. <a href=\"");

// Write HTML-encodes the model URL, while WriteLiteral emits the surrounding markup unchanged.
Write(Model);

WriteLiteral("\">");

Write(Strings.ClickHere);

WriteLiteral("</a></p>\r\n");

        }
    }
}
#pragma warning restore 1591
