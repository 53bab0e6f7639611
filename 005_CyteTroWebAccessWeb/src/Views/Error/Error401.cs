/*
 * Shows the 401 login error page in the shared layout: a localized heading, the model as the
 * explanation, and a prompt to try again.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Error
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Error/Error401.cshtml")]
    public class Error401 : System.Web.Mvc.WebViewPage<string>
    {
        public Error401()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

// The layout reads ViewData["Title"] for the page title, so setting it here replaces the layout's
// default title.
ViewData["Title"] = Strings.LoginError_HtmlTitle;

WriteLiteral("\r\n<h1>");

Write(Strings.LoginError_401Title);

WriteLiteral("</h1>\r\n<p>");

Write(Model);

WriteLiteral("</p>\r\n<p>");

Write(Strings.LoginError_PleaseTryAgain);

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
