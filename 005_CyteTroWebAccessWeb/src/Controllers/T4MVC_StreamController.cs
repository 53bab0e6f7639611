using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_StreamController : StreamController
    {
        public T4MVC_StreamController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult Play(String id)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Play, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "id", id);
            return result;
        }

        [NonAction]
        public override Task<ActionResult> UploadAttachment(string FolderId, string dictationName, string attachmentName, string hierarchy)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UploadAttachment, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "FolderId", FolderId);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "dictationName", dictationName);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "attachmentName", attachmentName);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "hierarchy", hierarchy);
            return Task.FromResult<ActionResult>(result);
        }

        [NonAction]
        public override Task<ActionResult> UploadFile(string FolderId, string dictationName)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UploadFile, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "FolderId", FolderId);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "dictationName", dictationName);
            return Task.FromResult<ActionResult>(result);
        }
    }
}
