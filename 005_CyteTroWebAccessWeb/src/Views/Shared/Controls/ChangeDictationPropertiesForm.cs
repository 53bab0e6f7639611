/*
 * Renders the dictation properties as a table with one text input per property that is not hidden,
 * in list order. Each input's id is prop_ plus the name, which the label's for attribute targets,
 * and its name is the form key posted back.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Models;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_ChangeDictationPropertiesForm.cshtml")]
    public class ChangeDictationPropertiesForm : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<DictationProperty>>
    {
        public ChangeDictationPropertiesForm()
        {
        }
        public override void Execute()
        {
// The values are filled in on the client from the dictation's properties.
WriteLiteral("<table class=\"dictationProperties\">\r\n");

foreach (DictationProperty property in Model)
{
    // Hidden properties get no row, so they are neither shown nor posted.
    if (property.Editable == DictationProperty.Edit.Hidden)
    {
        continue;
    }

WriteLiteral("    <tr><td><label for=\"prop_");

Write(property.Name);

WriteLiteral("\">");

Write(property.Label);

WriteLiteral("</label></td><td><input type=\"text\" id=\"prop_");

Write(property.Name);

WriteLiteral("\" name=\"");

Write(property.Name);

WriteLiteral("\"");

// Only ReadOnly gets the readonly attribute. CanEdit and FileName stay editable, and FileName adds
// the fileName class.
if (property.Editable == DictationProperty.Edit.ReadOnly)
{
WriteLiteral(" readonly=\"readonly\"");
}

if (property.Editable == DictationProperty.Edit.FileName)
{
WriteLiteral(" class=\"fileName\"");
}

// Zero or negative leaves maxlength out, so 40 writes maxlength="40".
if (property.Maxlength > 0)
{
WriteLiteral(" maxlength=\"");

Write(property.Maxlength);

WriteLiteral("\"");
}

WriteLiteral(" /></td></tr>\r\n");
}

WriteLiteral("</table>\r\n");

        }
    }
}
#pragma warning restore 1591
