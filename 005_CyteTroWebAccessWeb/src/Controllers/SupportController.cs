using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.Helpers;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [Authorize]
    public class SupportController : Controller
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Support";

        [AllowAnonymous]
        [HttpGet]
        public virtual ActionResult Get()
        {
            WebAccessConfigurationSettings webAccessConfigurationSettings = OF.GetInstance<WebAccessConfigurationSettings>();

            if (!string.IsNullOrWhiteSpace(webAccessConfigurationSettings.LinkSupportUrl))
            {
                return this.Redirect(webAccessConfigurationSettings.LinkSupportUrl);
            }

            return this.View(NameConst);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Support";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public SupportController()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected SupportController(T4MVC.Dummy d)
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
        public SupportController Actions
        {
            get { return MVC.Support; }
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
            public readonly string Get = "Get";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string Get = "Get";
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
                public readonly string Support = "Support";
            }

            public readonly string Support = "~/Views/Support/Support.cshtml";
        }
    }
}
