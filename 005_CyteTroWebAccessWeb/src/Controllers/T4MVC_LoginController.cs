using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_LoginController : LoginController
    {
        public T4MVC_LoginController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult Author()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Author, null);
        }

        [NonAction]
        public override ActionResult Typist()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Typist, null);
        }
    }
}
