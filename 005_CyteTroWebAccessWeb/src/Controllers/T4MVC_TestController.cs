using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_TestController : TestController
    {
        public T4MVC_TestController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult Status401()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Status401, null);
        }

        [NonAction]
        public override ActionResult Status403()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Status403, null);
        }

        [NonAction]
        public override ActionResult Status500()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Status500, null);
        }

        [NonAction]
        public override ActionResult Exception401()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Exception401, null);
        }

        [NonAction]
        public override ActionResult Exception403()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Exception403, null);
        }

        [NonAction]
        public override ActionResult Exception500()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Exception500, null);
        }
    }
}
