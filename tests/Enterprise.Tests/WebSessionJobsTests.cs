/*
 * Drives the site's controllers and global filters inside a WebSession: each test builds a
 * session, calls actions directly on controllers bound to HttpContext.Current, and checks the
 * results, the cookies, the session's user state and the rendered HTML. Render turns a result into
 * the bytes the WebRequest captured, using the precompiled views that the static constructor
 * registers. Filter and Authorize build the MVC contexts by reflection and run
 * ActionExceptionHandler and SessionBasedAuthorize on them the way the pipeline would.
 * Controller<T>(web, action) fills the route values that views and filters read. A test that needs
 * a second request calls NewRequest, which keeps the same session and user, and looks
 * HttpContext.Current up again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;
using CyteTro.Core.Web;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Service.Logic.Model;
using CyteTro.Service.Web.Common.Configuration;
using CyteTro.Web.Common.Exceptions;
using CyteTro.Web.Common.Resources;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web;
using CyteTro.WebAccess.Web.Controllers;
using CyteTro.WebAccess.Web.Filters;
using CyteTro.WebAccess.Web.ScriptViewModels;
using RazorGenerator.Mvc;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The session's own jobs: log off, main page, local-service port, player/foot-control and
	/// notification settings, support and error pages, test hooks and the licence wall.
	/// </summary>
	public class WebSessionJobsTests
	{
		/// <summary>
		/// Runs once for this class; afterwards Render and the views can find their pages among the
		/// types compiled into the web assembly.
		/// </summary>
		static WebSessionJobsTests()
		{
			// As App_Start/RazorGeneratorMvcStart does: the views compiled into the web assembly.
			lock (ViewEngines.Engines)
			{
				// ViewEngines.Engines is process-wide, so the lock and this check keep it to a
				// single precompiled engine even if another class registers one too.
				if (!ViewEngines.Engines.OfType<PrecompiledMvcEngine>().Any())
				{
					// The Null cache turns off remembering view locations, so each lookup is
					// answered by the engine itself.
					var engine = new PrecompiledMvcEngine(typeof(HomeController).Assembly) { ViewLocationCache = DefaultViewLocationCache.Null };
					// Index 0 puts this engine ahead of any engine already in the collection, so
					// it is asked first.
					ViewEngines.Engines.Insert(0, engine);
					// Layouts and partials that are requested by virtual path are then also
					// created from the compiled types.
					VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
				}
			}
		}

		[Fact]
		public void LogOffLogsOutAndGoesToTheLoggedOffPage()
		{
			using (var web = new WebSession())
			{
				// LogOff clears the user from the session, and web.User reads the session, so
				// UserID is null right after this call.
				var result = (RedirectToRouteResult)web.Controller<AccountController>().LogOff();

				Assert.Null(web.User.UserID);
				Assert.Equal("Account", result.RouteValues["controller"]);
				Assert.Equal("LoggedOff", result.RouteValues["action"]);
				// A second LogOff, made when already logged off and with preventRedirect, answers
				// with a plain 200 instead of a redirect.
				Assert.Equal(200, ((HttpStatusCodeResult)web.Controller<AccountController>().LogOff(preventRedirect: true)).StatusCode);

				// The new request keeps the session. The cookie is added to its Request, which is
				// where the page's link target is expected to come from.
				var request = web.NewRequest("/Account/LoggedOff");
				HttpContext.Current.Request.Cookies.Add(new HttpCookie("LoginUrl", "/Login/Typist"));
				var page = Render(request, Controller<AccountController>(web, "LoggedOff"), c => c.LoggedOff());
				Assert.Contains("class=\"loggedOff\">You have been logged off. <a href=\"/Login/Typist\"", page);
			}
		}

		/// <summary>
		/// Desktop Firefox gets the default view (""), an iPhone gets NotSupportedPlatform and MSIE
		/// 8 gets NotSupportedBrowser. With the id "NotSupportedBrowser_Url", the same MSIE 8 gets
		/// the default view.
		/// </summary>
		[Theory]
		[InlineData("Mozilla/5.0 (X11; Linux x86_64) Firefox/115.0", null, "")]
		[InlineData("Mozilla/5.0 (iPhone; CPU iPhone OS 16_0) Mobile Safari", null, "~/Views/Home/NotSupportedPlatform.cshtml")]
		[InlineData("Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)", null, "~/Views/Home/NotSupportedBrowser.cshtml")]
		[InlineData("Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)", "NotSupportedBrowser_Url", "")]
		public void IndexChoosesTheViewByTheBrowser(string userAgent, string id, string viewName)
		{
			using (var web = new WebSession())
			{
				web.NewRequest("/Home/Index", headers: new[] { "User-Agent", userAgent, "Referer", "http://localhost/?devmode=1" });

				var result = (ViewResult)web.Controller<HomeController>().Index(id);

				Assert.Equal(viewName, result.ViewName);
				Assert.True(web.User.DevMode);
			}
		}

		[Fact]
		public void LocalServicePortIsKeptAndTheMissingServiceDialogRenders()
		{
			using (var web = new WebSession())
			{
				web.NewRequest("/Home/SetLocalFileServicesPort");
				var status = (HttpStatusCodeResult)web.Controller<HomeController>().SetLocalFileServicesPort(new SetLocalFileServicesPortRequest { Port = 18083 });
				// The dialog's Content is HTML produced by the action, so the controller is given
				// the action name in its route data.
				var dialog = (DisplayDialogResponseResult)Controller<DictationController>(web, "RequestLocalServiceMissingForm").RequestLocalServiceMissingForm().Data;

				// The port sent in the request is read back from the session's user information,
				// not from a cookie.
				Assert.Equal(200, status.StatusCode);
				Assert.Equal(18083, web.User.LocalFileServicesPort);
				Assert.True(dialog.IsOperationSuccessful);
				Assert.Equal("<p class=\"uploadFormText noSelect\">LocalServiceMissingText</p>", dialog.Content.Trim());
				Assert.Equal(CommonStrings.Download, dialog.OKText);
			}
		}

		[Fact]
		public void PlayerAndFootControlSettingsAreStoredAsCookiesWithinTheirRanges()
		{
			using (var web = new WebSession())
			{
				// A single controller serves both saves, so both write into the same response.
				var settings = web.Controller<SettingsController>();
				var player = (SaveUserPlayerSettingsResult)((JsonResult)settings.SaveUserPlayerSettings(new SaveUserPlayerSettingsRequest { AutoBackspaceMs = 2500, WindingSpeed = 31 })).Data;
				var footControl = (SaveUserPlayerSettingsResult)((JsonResult)settings.SaveUserFCSettings(new SaveUserFCSettingsRequest { FootControlButtons = new[] { 6, 5, 4, 3, 2, 1, 0 } })).Data;
				// These are the current request's response cookies, which hold whatever both saves
				// wrote.
				var cookies = HttpContext.Current.Response.Cookies;

				Assert.True(player.IsOperationSuccessful && footControl.IsOperationSuccessful);
				Assert.Equal("2500", cookies["AutoBackspace"].Value);
				Assert.DoesNotContain("WindingSpeed", cookies.AllKeys);
				Assert.Equal("6,5,4,3,2,1,0", cookies["FootControlSettings"].Value);
				// A two-button array is refused, while the seven-button one above was stored
				// joined by commas.
				Assert.False(((OperationResponseResult)((JsonResult)settings.SaveUserFCSettings(new SaveUserFCSettingsRequest { FootControlButtons = new[] { 1, 2 } })).Data).IsOperationSuccessful);
			}
		}

		[Fact]
		public void NotificationSettingsAreSavedAndShownAgainInTheirDialog()
		{
			using (var web = new WebSession())
			{
				var saved = (OperationResponseResult)web.Controller<SettingsController>().SaveNotificationSettings(
					new UserNotificationSettings { IsUnreadEnabled = true, ReminderAndCounterEnabled = false, SoundNotificationEnabled = true }).Data;
				// Captured before NewRequest replaces HttpContext.Current; after that, Response
				// belongs to the new request and would not hold these cookies.
				var cookies = HttpContext.Current.Response.Cookies;
				Assert.True(saved.IsOperationSuccessful);
				// The settings also go into the session, checked here through web.User.
				Assert.True(web.User.IsUnreadEnabled && web.User.SoundNotificationEnabled && !web.User.ReminderAndCounterEnabled);

				web.NewRequest("/Settings/RequestNotificationSettingsForm");
				// The next request gets each saved cookie back, as a browser would send it, so the
				// form can read the values from its Request.
				foreach (string name in new[] { "IsUnreadEnabled", "ReminderAndCounterEnabled", "SoundNotificationEnabled" })
					HttpContext.Current.Request.Cookies.Add(new HttpCookie(name, cookies[name].Value));
				var form = (DisplayNotificationSettingsFormResponseResult)Controller<SettingsController>(web, "RequestNotificationSettingsForm").RequestNotificationSettingsForm().Data;

				Assert.True(form.IsOperationSuccessful, form.ErrorDescription);
				Assert.True(form.Data.IsUnreadEnabled && !form.Data.ReminderAndCounterEnabled && form.Data.SoundNotificationEnabled);
				// An enabled setting renders its checkbox with checked="checked", and the disabled
				// ReminderAndCounter one renders without it.
				Assert.Contains("id=\"chkIsUnreadEnabled\" checked=\"checked\" />", form.Content);
				Assert.Contains("id=\"chkReminderAndCounterEnabled\" />", form.Content);
			}
		}

		[Fact]
		public void SupportShowsItsPageUnlessASupportLinkIsSet()
		{
			// Not logged in: the support page and the error pages below are expected to work
			// without a signed-in user.
			using (var web = new WebSession(loggedIn: false))
			{
				var request = web.NewRequest("/Support/Get");
				var page = Render(request, Controller<SupportController>(web, "Get"), c => c.Get());
				Assert.Contains("<p class=\"support\">SupportPageDefaultText</p>", page);

				// Replacing the registered settings with a set that holds only LinkSupportUrl
				// changes what the next Get reads. Each WebSession constructor registers its own
				// settings again.
				OF.RegisterInstance(new WebAccessConfigurationSettings(new DictionaryConfigurationProvider(new Dictionary<string, string> { { "LinkSupportUrl", "http://127.0.0.1/support" } })));
				Assert.Equal("http://127.0.0.1/support", ((RedirectResult)web.Controller<SupportController>().Get()).Url);
			}
		}

		[Fact]
		public void ErrorPageShowsTheIncidentNumber()
		{
			using (var web = new WebSession(loggedIn: false))
			{
				var request = web.NewRequest("/Error/Error500");
				// The incident number passed to the action is written into the page.
				var page = Render(request, Controller<ErrorController>(web, "Error500"), c => c.Error500("INC-0042"));

				Assert.Contains("<p class=\"incidentNumber\">INC-0042</p>", page);
			}
		}

		/// <summary>The test hooks through the exception filter, as the global filter sees them.</summary>
		[Theory]
		[InlineData("Status401", "~/Views/Error/Error401.cshtml", null)]
		[InlineData("Status403", "~/Views/Error/Error403.cshtml", null)]
		[InlineData("Exception403", "~/Views/Error/Error403.cshtml", "403!")]
		[InlineData("Status500", null, null)]
		[InlineData("Exception500", null, null)]
		public void TestHooksMapToTheErrorPages(string hook, string viewName, string model)
		{
			// Each hook is a TestController action named in the data; the last three characters of
			// its name are the status code the error page should set.
			using (var web = new WebSession(loggedIn: false))
			{
				var controller = Controller<TestController>(web, hook);
				ActionResult result = null;
				Exception exception = null;
				// Reflection wraps whatever the action throws in TargetInvocationException; the
				// inner exception is unwrapped so the filter sees it as the pipeline would.
				try { result = (ActionResult)typeof(TestController).GetMethod(hook).Invoke(controller, null); }
				catch (System.Reflection.TargetInvocationException e) { exception = e.InnerException; }

				var context = Filter(controller, hook, result, exception);

				// Status401, Status403 and Exception403 become error views, and Exception403
				// carries its message "403!" as the model. The 500 hooks get no view.
				Assert.Equal(viewName, (context.Result as ViewResult)?.ViewName);
				Assert.Equal(model, (context.Result as ViewResult)?.Model);
				// ExceptionHandled is expected to be true exactly for the hooks that were mapped
				// to a view.
				Assert.Equal(viewName != null, context.ExceptionHandled);
				if (viewName != null)
					Assert.Equal(hook.Substring(hook.Length - 3), HttpContext.Current.Response.StatusCode.ToString());
				else
					Assert.Equal(result?.GetType() ?? typeof(EmptyResult), context.Result.GetType());
			}
		}

		[Fact]
		public void OtherExceptionsBecomeAnErrorPageOrJsonWithoutTheirOwnMessage()
		{
			using (var web = new WebSession(loggedIn: false))
			{
				var controller = Controller<TestController>(web, "Status500");

				// The kind of result already set, a view or JSON, decides the shape of the error:
				// the shared Error view with a generic message as model, or a JSON response with
				// that message.
				var view = Filter(controller, "Status500", new ViewResult(), new InvalidOperationException("internal detail"));
				var json = Filter(controller, "Status500", new JsonResult(), new InvalidOperationException("internal detail"));
				// A CyteTroWebException is the one case whose own message reaches the JSON;
				// "internal detail" never appears in either output.
				var shown = Filter(controller, "Status500", new JsonResult(), new CyteTroWebException("shown to the user"));

				Assert.Equal("~/Views/Shared/Error.cshtml", ((ViewResult)view.Result).ViewName);
				Assert.Equal("MessageCommonErrorTextForUnknownError", ((ViewResult)view.Result).Model);
				Assert.Equal("MessageCommonErrorTextForUnknownError", ((OperationResponseResult)((JsonResult)json.Result).Data).ErrorDescription);
				Assert.Equal("shown to the user", ((OperationResponseResult)((JsonResult)shown.Result).Data).ErrorDescription);
				Assert.True(view.ExceptionHandled && json.ExceptionHandled && shown.ExceptionHandled);
			}
		}

		/// <summary>
		/// The licence client stand-in refuses every seat: a guarded JSON action gets the session
		/// timeout and the user is logged out; a guarded page is sent to the login address.
		/// </summary>
		[Fact]
		public void LicenceWallRefusesGuardedActions()
		{
			using (var web = new WebSession())
			{
				Assert.NotNull(web.User.UserID);
				// Passing the parameter types selects the overload with exactly that signature.
				var json = Authorize(web.Controller<DictationController>(), "GetDictationPage", typeof(GetDictationPageRequest));
				var timeout = (OperationResponseResult)((JsonResult)json.Result).Data;
				Assert.False(timeout.IsOperationSuccessful);
				Assert.Equal("/", timeout.RedirectTo);
				Assert.Null(web.User.UserID);

				// This action answers with a redirect to the login address "/" rather than a JSON
				// timeout.
				var page = Authorize(web.Controller<HomeController>(), "SetLocalFileServicesPort", typeof(SetLocalFileServicesPortRequest));
				Assert.Equal("/", ((RedirectResult)page.Result).Url);
			}
		}

		/// <summary>
		/// Builds the descriptor MVC would build for the action, runs SessionBasedAuthorize on it
		/// and returns the context; the context's Result holds whatever the filter decided.
		/// </summary>
		private static AuthorizationContext Authorize(Controller controller, string action, params Type[] parameters)
		{
			var descriptor = new ReflectedActionDescriptor(controller.GetType().GetMethod(action, parameters), action, new ReflectedControllerDescriptor(controller.GetType()));
			var context = new AuthorizationContext(controller.ControllerContext, descriptor);
			new SessionBasedAuthorize().OnAuthorization(context);
			return context;
		}

		/// <summary>
		/// Builds the context MVC passes after an action has run (not cancelled, carrying the given
		/// exception), then lets ActionExceptionHandler change its Result and ExceptionHandled.
		/// </summary>
		private static ActionExecutedContext Filter(Controller controller, string action, ActionResult result, Exception exception)
		{
			var descriptor = new ReflectedActionDescriptor(controller.GetType().GetMethod(action), action, new ReflectedControllerDescriptor(controller.GetType()));
			var context = new ActionExecutedContext(controller.ControllerContext, descriptor, false, exception);
			// With a null result the context keeps its default EmptyResult.
			if (result != null)
				context.Result = result;
			new ActionExceptionHandler().OnActionExecuted(context);
			return context;
		}

		private static T Controller<T>(WebSession web, string action) where T : Controller, new()
		{
			var controller = web.Controller<T>();
			// Removes the "Controller" suffix from the type name, so AccountController gives
			// "Account".
			controller.RouteData.Values["controller"] = typeof(T).Name.Substring(0, typeof(T).Name.Length - "Controller".Length);
			controller.RouteData.Values["action"] = action;
			return controller;
		}

		/// <summary>Runs the action and its result; the page as sent to the browser.</summary>
		private static string Render<T>(WebRequest request, T controller, Func<T, ActionResult> action) where T : Controller
		{
			// A ViewResult whose ViewName is empty is looked up by the action's name from the
			// route data, so LoggedOff() finds "LoggedOff".
			var result = action(controller);
			// The site has no _ViewStart page, and looking for one needs a hosted site: the view is
			// taken as the engine finds it without start pages (its layout still applies).
			if (result is ViewResult page)
				page.View = ViewEngines.Engines.FindPartialView(controller.ControllerContext, string.IsNullOrEmpty(page.ViewName) ? (string)controller.RouteData.Values["action"] : page.ViewName).View;
			// ExecuteResult writes into the current response.
			result.ExecuteResult(controller.ControllerContext);
			// Flush pushes the buffered output to the WebRequest, whose Output decodes the
			// captured bytes as UTF-8.
			HttpContext.Current.Response.Flush();
			return request.Output;
		}
	}
}
