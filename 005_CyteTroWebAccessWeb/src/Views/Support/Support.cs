/*
 * Shows the support page in the shared layout with the default support text; the string model
 * never appears in the output.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Support
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Support/Support.cshtml")]
    public class Support : System.Web.Mvc.WebViewPage<string>
    {
        public Support()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n<p class=\"support\">");

Write(Strings.SupportPageDefaultText);

WriteLiteral("</p>\r\n");

        }
    }
}
#pragma warning restore 1591
