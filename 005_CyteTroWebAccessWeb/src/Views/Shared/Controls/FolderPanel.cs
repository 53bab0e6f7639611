#pragma warning disable 1591
namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web.Mvc;
    using CyteTro.WebAccess.Web.Resources;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_FolderPanel.cshtml")]
    public class FolderPanel : System.Web.Mvc.WebViewPage<dynamic>
    {
        public FolderPanel()
        {
        }
        public override void Execute()
        {
// The tree itself is filled on the client from the folders that GetDictationPage returns.
WriteLiteral("<div id=\"FolderPanel\" class=\"folderPanel noSelect\">\r\n    <div id=\"FolderTree\"></div>\r\n</div>\r\n");
        }
    }
}
#pragma warning restore 1591
