/*
 * Shows the 403 login error page in the shared layout: a localized heading, a reason text and a
 * contact prompt.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Error
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Error/Error403.cshtml")]
    public class Error403 : System.Web.Mvc.WebViewPage<string>
    {
        public Error403()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

ViewData["Title"] = Strings.LoginError_HtmlTitle;

WriteLiteral("\r\n<h1>");

Write(Strings.LoginError_403);

WriteLiteral("</h1>\r\n<p>");

// The model is the name of a LoginErrorCode, which has a text under "LoginError_" + name.
Write(string.IsNullOrEmpty(Model) ? null : Strings.ResourceManager.GetString("LoginError_" + Model, Strings.Culture) ?? Model);

// The reason paragraph is empty for a null or empty model, and a name with no resource text
// appears as it stands.
WriteLiteral("</p>\r\n<p>");

Write(Strings.LoginError_PleaseContact);

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
