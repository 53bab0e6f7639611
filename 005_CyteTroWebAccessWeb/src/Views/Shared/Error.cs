/*
 * Shows a plain error message in the shared layout: the HTML-encoded model in a paragraph with
 * class error. A null model gives an empty paragraph.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared
{
    using System.Web.Mvc;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Error.cshtml")]
    public class Error : System.Web.Mvc.WebViewPage<string>
    {
        public Error()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n<p class=\"error\">");

Write(Model);

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
