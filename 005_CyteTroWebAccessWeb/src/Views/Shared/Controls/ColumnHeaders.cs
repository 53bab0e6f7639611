/*
 * Writes the header row of the dictation list. It holds seven localized column titles in a fixed
 * order, each in a span whose class names its column.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_ColumnHeaders.cshtml")]
    public class ColumnHeaders : System.Web.Mvc.WebViewPage<dynamic>
    {
        public ColumnHeaders()
        {
        }
        public override void Execute()
        {
WriteLiteral("<div id=\"ColumnHeaders\" class=\"columnHeaders noSelect\">\r\n");

// These class names and their order must match the spans of the dictation row template on the home
// page. A column added here needs a matching span there, or the rows no longer line up under their
// headers.
WriteLiteral("    <span class=\"columnName\">");

Write(Strings.ColumnHeaderName);

WriteLiteral("</span>\r\n");

WriteLiteral("    <span class=\"columnAuthor\">");

Write(Strings.ColumnHeaderAuthor);

WriteLiteral("</span>\r\n");

WriteLiteral("    <span class=\"columnState\">");

Write(Strings.ColumnHeaderState);

WriteLiteral("</span>\r\n");

WriteLiteral("    <span class=\"columnLength\">");

Write(Strings.ColumnHeaderLength);

WriteLiteral("</span>\r\n");

WriteLiteral("    <span class=\"columnCreated\">");

Write(Strings.ColumnHeaderCreated);

WriteLiteral("</span>\r\n");

WriteLiteral("    <span class=\"columnWorktype\">");

Write(Strings.ColumnHeaderWorktype);

WriteLiteral("</span>\r\n");

WriteLiteral("    <span class=\"columnTitle\">");

Write(Strings.ColumnHeaderTitle);

WriteLiteral("</span>\r\n");

WriteLiteral("</div>\r\n");
        }
    }
}
#pragma warning restore 1591
