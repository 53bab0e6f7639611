using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_SupportController : SupportController
    {
        public T4MVC_SupportController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult Get()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Get, null);
        }
    }
}
