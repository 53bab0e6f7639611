using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    public class TestController : Controller
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Test";

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Status401()
        {
            return new HttpStatusCodeResult(401);
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Status403()
        {
            return new HttpStatusCodeResult(403);
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Status500()
        {
            return new HttpStatusCodeResult(500);
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Exception401()
        {
            throw new HttpException(401, "401!");
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Exception403()
        {
            throw new HttpException(403, "403!");
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Exception500()
        {
            throw new HttpException(500, "500!");
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Test";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public TestController()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected TestController(T4MVC.Dummy d)
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToAction(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return this.RedirectToRoute(callInfo.RouteValueDictionary);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToAction(Task<ActionResult> taskResult)
        {
            return this.RedirectToAction(taskResult.Result);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return this.RedirectToRoutePermanent(callInfo.RouteValueDictionary);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToActionPermanent(Task<ActionResult> taskResult)
        {
            return this.RedirectToActionPermanent(taskResult.Result);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public TestController Actions
        {
            get { return MVC.Test; }
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public ActionNamesClass ActionNames
        {
            get { return s_actions; }
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public ViewsClass Views
        {
            get { return s_views; }
        }

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ViewsClass s_views = new ViewsClass();

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string Status401 = "Status401";
            public readonly string Status403 = "Status403";
            public readonly string Status500 = "Status500";
            public readonly string Exception401 = "Exception401";
            public readonly string Exception403 = "Exception403";
            public readonly string Exception500 = "Exception500";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string Status401 = "Status401";
            public const string Status403 = "Status403";
            public const string Status500 = "Status500";
            public const string Exception401 = "Exception401";
            public const string Exception403 = "Exception403";
            public const string Exception500 = "Exception500";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ViewsClass
        {
            private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();

            public _ViewNamesClass ViewNames
            {
                get { return s_ViewNames; }
            }

            public class _ViewNamesClass
            {
            }
        }
    }
}
