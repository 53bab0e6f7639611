/*
 * Renders a single paragraph with the localized text for a missing local service. The view takes
 * no model and sets no layout, so it is a fragment for a dialog.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_LocalServiceMissingForm.cshtml")]
    public class LocalServiceMissingForm : System.Web.Mvc.WebViewPage<dynamic>
    {
        public LocalServiceMissingForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("<p class=\"uploadFormText noSelect\">");

Write(Strings.LocalServiceMissingText);

WriteLiteral("</p>\r\n");
        }
    }
}
#pragma warning restore 1591
