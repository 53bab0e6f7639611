/*
 * Builds the home page inside the shared layout: the toolbar and worklist partials, followed by a
 * client-side HTML template for one dictation row.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Home
{
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using CyteTro.WebAccess.Web.Hardcodes;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Home/Index.cshtml")]
    public class Index : System.Web.Mvc.WebViewPage<dynamic>
    {
        public Index()
        {
        }
        public override void Execute()
        {
Layout = "~/Views/Shared/_Layout.cshtml";

WriteLiteral("\r\n");

Write(Html.Partial(MVC.Shared.Views.Controls._Toolbar));

WriteLiteral("\r\n");

Write(Html.Partial(MVC.Shared.Views.Controls._WorklistArea));

WriteLiteral("\r\n\r\n<script type=\"text/html\" id=\"");

// The script element's id is the template ID that client bindings refer to, and type text/html
// keeps the browser from running its content.
Write(TemplateIDs.DictationItemTemplate);

// Each data-bind names a property of the client's dictation item. The span classes match those in
// the column headers, so a column added there needs a matching span here, in the same order.
WriteLiteral("\">\r\n    <div class=\"dictationItem\" data-bind=\"attr: { id: ID }\">\r\n" +
"        <span class=\"columnName\" data-bind=\"text: Name\"></span>\r\n" +
"        <span class=\"columnAuthor\" data-bind=\"text: Author\"></span>\r\n" +
"        <span class=\"columnState\" data-bind=\"text: State\"></span>\r\n" +
"        <span class=\"columnLength\" data-bind=\"text: SoundLength\"></span>\r\n" +
"        <span class=\"columnCreated\" data-bind=\"text: CreateDate\"></span>\r\n" +
"        <span class=\"columnWorktype\" data-bind=\"text: Worktype\"></span>\r\n" +
"        <span class=\"columnTitle\" data-bind=\"text: Title\"></span>\r\n" +
"    </div>\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
