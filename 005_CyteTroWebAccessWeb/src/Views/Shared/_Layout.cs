/*
 * Wraps every page that names it as Layout in the HTML document frame: the title, the client
 * script libraries, and the page's own output where RenderBody is called.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared
{
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_Layout.cshtml")]
    public class _Layout : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Layout()
        {
        }
        public override void Execute()
        {
WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta");

WriteLiteral(" charset=\"utf-8\"");

WriteLiteral(" />\r\n    <title>");

// A page sets the title through ViewData["Title"], as the error pages do. A missing or non-string
// value falls back to the dictation management title.
Write(ViewData["Title"] as string ?? Strings.DictationManagement_Title);

WriteLiteral("</title>\r\n");

// Scripts load in this order with jQuery first, because jQuery UI and the jQuery plugins after it
// need it loaded.
foreach (string script in new[] { Links.Scripts.jquery_1_12_4_js, Links.Scripts.jquery_ui_1_12_1_js, Links.Scripts.knockout_3_4_2_js,
    Links.Scripts.jquery_qtip_min_js, Links.Scripts.jquery_scrollbar_min_js, Links.Scripts.jstree_js, Links.Scripts.toastr_js, Links.Scripts.imagesloaded_pkg_min_js })
{
WriteLiteral("    <script src=\"");

Write(script);

WriteLiteral("\"></script>\r\n");
}

WriteLiteral("</head>\r\n<body>\r\n");

Write(RenderBody());

WriteLiteral("\r\n</body>\r\n</html>\r\n");

        }
    }
}
#pragma warning restore 1591
