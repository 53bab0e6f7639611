/*
 * Builds the finish or suspend dialog from the model. It shows the matching instruction and a file
 * picker for an attachment, and, for a finish only, a checkbox to move the dictation to the
 * archive.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_FinishSuspendForm.cshtml")]
    public class FinishSuspendForm : System.Web.Mvc.WebViewPage<CyteTro.WebAccess.Web.Models.FinishOrSuspendOptionsModel>
    {
        public FinishSuspendForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("<p class=\"uploadFormText noSelect\">");

Write(Model.IsFinish ? Strings.FinishTranscriptionInstruction : Strings.SuspendTranscriptionInstruction);

WriteLiteral("</p>\r\n<p class=\"uploadFormText noSelect\">");

Write(Strings.BrowseAttachmentInstruction);

WriteLiteral("</p>\r\n<div><label class=\"browseButton\">");

Write(Strings.BrowseAttachmentButton);

// The file input is hidden and wrapped by its label, so clicking the button text opens the picker;
// attachmentFileName starts as an empty span.
WriteLiteral("<input type=\"file\" id=\"attachmentFile\" style=\"display: none\" /></label> <span id=\"attachmentFileName\"></span></div>\r\n");

if (Model.IsFinish)
{
WriteLiteral("<div><label><input type=\"checkbox\" id=\"chkMoveToArchive\"");

// The checkbox starts ticked when the user's settings archive finished transcriptions; a suspend
// writes no checkbox at all.
if (Model.MoveToArchiveBySetting)
{
WriteLiteral(" checked=\"checked\"");
}

WriteLiteral(" /> ");

Write(Strings.More_SendToArchive);

WriteLiteral("</label></div>\r\n");
}

        }
    }
}
#pragma warning restore 1591
