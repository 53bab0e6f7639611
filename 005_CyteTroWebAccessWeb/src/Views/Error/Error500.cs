/*
 * Shows the 500 error page in the shared layout, with an incident number when the model holds one
 * and a contact prompt.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Error
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Error/Error500.cshtml")]
    public class Error500 : System.Web.Mvc.WebViewPage<string>
    {
        public Error500()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n<h1>500</h1>\r\n");

// Without an incident number the whole paragraph is left out, so no empty incidentNumber element
// appears.
if (!string.IsNullOrEmpty(Model))
{
WriteLiteral("<p class=\"incidentNumber\">");

Write(Model);

WriteLiteral("</p>\r\n");
}

WriteLiteral("<p>");

Write(Strings.LoginError_PleaseContact);

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
