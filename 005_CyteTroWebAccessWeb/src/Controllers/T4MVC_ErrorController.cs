using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_ErrorController : ErrorController
    {
        public T4MVC_ErrorController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult Error401()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Error401, null);
        }

        [NonAction]
        public override ActionResult Error403()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Error403, null);
        }

        [NonAction]
        public override ActionResult Error500(string incidentNumber)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Error500, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "incidentNumber", incidentNumber);
            return result;
        }
    }
}
