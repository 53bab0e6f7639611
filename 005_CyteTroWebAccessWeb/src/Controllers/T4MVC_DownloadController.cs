using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_DownloadController : DownloadController
    {
        public T4MVC_DownloadController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult Download(String id)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Download, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "id", id);
            return result;
        }
    }
}
