/*
 * Renders the change-state dialog: a warning text, then a labelled drop-down of the states the
 * user may choose.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_ChangeDictationStateForm.cshtml")]
    public class ChangeDictationStateForm : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<CyteTro.WebAccess.Web.Models.DictationStateItem>>
    {
        public ChangeDictationStateForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("<p class=\"uploadFormText noSelect\">");

Write(Strings.ChangeStateWarningText);

WriteLiteral("</p>\r\n<div><label for=\"cmbNewDictationState\">");

Write(Strings.NewDicationState);

WriteLiteral("</label> ");

// Each option's value is the item's numeric ID and its text is the State enum name, so the client
// posts back the number. An empty list gives a drop-down with no options.
Write(Html.DropDownList("cmbNewDictationState", new SelectList(Model, "ID", "State")));

WriteLiteral("</div>\r\n");

        }
    }
}
#pragma warning restore 1591
