using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Shared;

using CyteTro.Core.Web;
using CyteTro.Service.Web.Common;
using CyteTro.Web.Common;
using CyteTro.Web.Common.Helpers;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Managers.Login;
using SpeechExec.Analytics;

using System;
using System.Net;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [Authorize]
    public class LoginController : Controller
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Login";

        #region Public members

        [HttpGet]
        public virtual ActionResult Author()
        {
            Trace.LogEnter(nameof(LoginController), "Author");

            return this.Login(enWorklistUserRoleEnum.AUTHOR);
        }

        [HttpGet]
        public virtual ActionResult Typist()
        {
            Trace.LogEnter(nameof(LoginController), "Typist");

            return this.Login(enWorklistUserRoleEnum.TYPIST);
        }

        #endregion

        #region Private members

        private ActionResult Login(enWorklistUserRoleEnum role)
        {
            Trace.LogEnter(nameof(LoginController), NameConst, "role: {0}", role);

            try
            {
                OperationResponseResult.LogOffUrl = Url.Action(MVC.Account.LogOff(false));

                var userInfoProvider = OF.GetInstance<UserInformationProvider>();
                if (this.DisposeSessionIfItAlreadyExists(userInfoProvider))
                {
                    return role == enWorklistUserRoleEnum.AUTHOR ? RedirectToAction(MVC.Login.Author()) : RedirectToAction(MVC.Login.Typist());
                }

                var provider = new HttpContextADUserInfoProvider();
                SimpleADUserInfo httpContextADUserInfo = provider.GetSimpleHTTPContextADUserInfo();

                var loginManager = new LoginManager(new LoginParams(Session.SessionID));
                try
                {
                    loginManager.LogInUserAndStoreSettingsInSession(httpContextADUserInfo.WindowsUserName, httpContextADUserInfo.FriendlyName, role);
                }
                catch (Exception e)
                {
                    return this.GetFailureResponse(e);
                }

                CookieHelper.AddCookie("LoginUrl", role == enWorklistUserRoleEnum.AUTHOR ? Url.Action(MVC.Login.Author()) : Url.Action(MVC.Login.Typist()));
                TrackTelemetryEventIfActive(httpContextADUserInfo);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return this.GetFailureResponse(ex);
            }

            return RedirectToAction(MVC.Home.Index(null));
        }

        private bool DisposeSessionIfItAlreadyExists(UserInformationProvider userInfoProv)
        {
            Trace.LogEnterC(string.Empty, string.Empty, nameof(DisposeSessionIfItAlreadyExists));

            if (!string.IsNullOrWhiteSpace(userInfoProv.UserID))
            {
                Trace.LogDebug($"Disposing session '{Session?.SessionID}'");
                userInfoProv.WebLicenseClient?.FreeLicense();
                userInfoProv.Logout();
                return true;
            }

            return false;
        }

        private static void TrackTelemetryEventIfActive(SimpleADUserInfo simpleADUserInfo)
        {
            Trace.LogEnterC(string.Empty, string.Empty, nameof(TrackTelemetryEventIfActive));
            try
            {
                if (SEETelemetry.IsActive)
                {
                    SEETelemetry.TrackEvent(SEETelemetryConstants.SEETelemetryEvent_UserLogin, ("domain/user", (object)GetDomainUserName(simpleADUserInfo)));
                }
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }
        }

        private static string GetDomainUserName(SimpleADUserInfo simpleADUserInfo)
        {
            Trace.LogEnter(nameof(LoginController), nameof(GetDomainUserName));
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes($"{simpleADUserInfo.DomainName}/{simpleADUserInfo.WindowsUserName}")));
            }
        }

        private ActionResult GetFailureResponse(Exception ex)
        {
            Trace.LogEnter(nameof(LoginController), "GetFailureResponse");

            if (ex is LoginException)
            {
                return new HttpStatusCodeResult(HttpStatusCode.Forbidden, (ex as LoginException)?.LoginErrorCode.ToString());
            }

            return new HttpStatusCodeResult(HttpStatusCode.InternalServerError);
        }
        #endregion

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Login";

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public LoginController()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected LoginController(T4MVC.Dummy d)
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
        public LoginController Actions
        {
            get { return MVC.Login; }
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
            public readonly string Author = "Author";
            public readonly string Typist = "Typist";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string Author = "Author";
            public const string Typist = "Typist";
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
