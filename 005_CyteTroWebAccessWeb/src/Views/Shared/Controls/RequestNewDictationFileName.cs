/*
 * Asks for a new dictation file name: an instruction, a text box prefilled with the model, and an
 * error paragraph that starts hidden.
 */
#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_RequestNewDictationFileName.cshtml")]
    public class RequestNewDictationFileName : System.Web.Mvc.WebViewPage<string>
    {
        public RequestNewDictationFileName()
        {
        }
        public override void Execute()
        {
// The model is the file name metadata of the recording, offered as the new name.
WriteLiteral("<p class=\"uploadFormText noSelect\">");

Write(Strings.ProvideNewDictationFileName);

WriteLiteral("</p>\r\n<div><label for=\"NewDictationName\">");

Write(Strings.NewFileName);

WriteLiteral("</label> <input type=\"text\" id=\"NewDictationName\" name=\"NewDictationName\" value=\"");

// Write HTML-encodes the model, so quotes or angle brackets in the name cannot end the value
// attribute early. A null model leaves the box empty.
Write(Model);

// The error text is present from the start but carries the hidden class.
WriteLiteral("\" /></div>\r\n<p id=\"NewDictationNameError\" class=\"hidden\">");

Write(Strings.FileNameError);

WriteLiteral("</p>\r\n");
        }
    }
}
#pragma warning restore 1591
