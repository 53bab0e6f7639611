using System.Threading.Tasks;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    public class ErrorController : Controller
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Error";

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Error401()
        {
            return this.View();
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Error403()
        {
            return this.View();
        }

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Error500(string incidentNumber = "")
        {
            return this.View((object)incidentNumber);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Error";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public ErrorController()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected ErrorController(T4MVC.Dummy d)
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
        public ErrorController Actions
        {
            get { return MVC.Error; }
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public ActionNamesClass ActionNames
        {
            get { return s_actions; }
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public ActionParamsClass_Error500 Error500Params
        {
            get { return s_params_Error500; }
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public ViewsClass Views
        {
            get { return s_views; }
        }

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ActionParamsClass_Error500 s_params_Error500 = new ActionParamsClass_Error500();
        private static readonly ViewsClass s_views = new ViewsClass();

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string Error401 = "Error401";
            public readonly string Error403 = "Error403";
            public readonly string Error500 = "Error500";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string Error401 = "Error401";
            public const string Error403 = "Error403";
            public const string Error500 = "Error500";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_Error500
        {
            public readonly string incidentNumber = "incidentNumber";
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
                public readonly string Error401 = "Error401";
                public readonly string Error403 = "Error403";
                public readonly string Error500 = "Error500";
            }

            public readonly string Error401 = "~/Views/Error/Error401.cshtml";
            public readonly string Error403 = "~/Views/Error/Error403.cshtml";
            public readonly string Error500 = "~/Views/Error/Error500.cshtml";
        }
    }
}
