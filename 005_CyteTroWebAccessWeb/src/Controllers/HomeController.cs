using Zentevik.GALNENIA.SpeechExec;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Web.Common.Helpers;
using CyteTro.Web.Common.Resources;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Filters;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Controllers
{
	/// <summary>
	/// The Home Controller
	/// </summary>
	public class HomeController : Controller
	{
		[GeneratedCode("T4MVC", "2.0")]
		public const string NameConst = "Home";

		public virtual ActionResult Index(string id = null)
		{
			using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod(), ""))
			{
				LanguageHelper.ModifyLanguageCookieWhenChanged();
				if (Request != null)
				{
					var userInfoProvider = OF.GetInstance<UserInformationProvider>();
					// check query string, if there is no query string, try to retrieve the values in referrer
					NameValueCollection queryString;
					if (Request.UrlReferrer != null)
					{
						queryString = HttpUtility.ParseQueryString(Request.UrlReferrer.Query);
					}
					else
					{
						queryString = Request.QueryString;
					}

					var devMode = queryString["devmode"];
					if (!string.IsNullOrWhiteSpace(devMode))
					{
						userInfoProvider.DevMode = devMode == "1";
					}

					userInfoProvider.ServerSideLogging = queryString["ServerSideLogging"] == "1";
				}

				var browserHelper = OF.GetInstance<BrowserHelper>();
				if (id == CommonStrings.NotSupportedBrowser_Url || browserHelper.IsBrowserSupported())
					return View();

				return browserHelper.IsMobileDevice() ? View(MVC.Home.Views.NotSupportedPlatform) : View(MVC.Home.Views.NotSupportedBrowser);
			}
		}

		[HttpPost]
		[SessionBasedAuthorize]
		public virtual ActionResult SetLocalFileServicesPort(SetLocalFileServicesPortRequest request)
		{
			OF.GetInstance<UserInformationProvider>().LocalFileServicesPort = request.Port;
			return new HttpStatusCodeResult(HttpStatusCode.OK);
		}

		[HttpPost]
		[SessionBasedAuthorize]
		public virtual JsonResult QuerySessionInfo(QuerySessionInfoRequest request)
		{
			using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod(), ""))
			{
				try
				{
					var userInfoProvider = OF.GetInstance<UserInformationProvider>();

					if (string.IsNullOrEmpty(userInfoProvider.UserID))
					{
						return OperationResponseResult.SessionTimeout;
					}

					userInfoProvider.TimezoneOffsetInMinutes = request.TimezoneOffsetInMinutes;

					var config = OF.GetInstance<WebAccessConfigurationSettings>();

					if (Session != null)
					{
						SessionBasedAuthorize.SetSessionExpirationDate(Session);
					}
					string localServiceInstaller = null;
					if (Request?.UserAgent?.Contains("Mac OS") == true)
					{
						localServiceInstaller = config.LinkLocalServiceInstaller4Mac;
					}
					else
					{
						localServiceInstaller = config.LinkLocalServiceInstaller;
					}

					var footControllButtons = new int[Enum.GetNames(typeof(FootControlButtonEnum)).Length ];
					bool fromConfig = true;
					//check if foot control settings cookie exists
					try
					{
						var footControlSettingsCookie = Request?.Cookies?["FootControlSettings"]?.Value;
						if (footControlSettingsCookie != null)
						{
							footControllButtons = Array.ConvertAll(footControlSettingsCookie.Split(','), (s) => int.Parse(s));
							fromConfig = false;
						}
                    }
					catch
					{
						fromConfig = true;
					}
					if (fromConfig)//if not use default from config
					{
						CookieHelper.AddCookie("FootControlSettings", config.FootControlButtons);
						footControllButtons = Array.ConvertAll(config.FootControlButtons.Split(','), (s) => int.Parse(s));
					}

					int autoBackspace;
					if (Request.Cookies["AutoBackspace"] != null)
					{
						int.TryParse(Request.Cookies["AutoBackspace"].Value, out autoBackspace);
						userInfoProvider.AutoBackspace = autoBackspace / 1000;
					}
					else
					{
						autoBackspace = userInfoProvider.AutoBackspace * 1000;
						CookieHelper.AddCookie("AutoBackspace", autoBackspace.ToString());
					}

					int windingSpeed;
					if (Request.Cookies["WindingSpeed"] != null)
					{
						int.TryParse(Request.Cookies["WindingSpeed"].Value, out windingSpeed);
						userInfoProvider.WindingSpeed = windingSpeed;
					}
					else
					{
						windingSpeed = userInfoProvider.WindingSpeed;
						CookieHelper.AddCookie("WindingSpeed", windingSpeed.ToString());
					}

					// not read mode by default
					bool IsUnreadEnabled = false;
					if (Request.Cookies["IsUnreadEnabled"] != null)
					{
						IsUnreadEnabled = Request.Cookies["IsUnreadEnabled"].Value == "1";
						userInfoProvider.IsUnreadEnabled = IsUnreadEnabled;
					}
					else
					{
						IsUnreadEnabled = userInfoProvider.IsUnreadEnabled;
						CookieHelper.AddCookie("IsUnreadEnabled", IsUnreadEnabled ? "1" : "0");
					}

					bool ReminderAndCounterEnabled = false;
					if (Request.Cookies["ReminderAndCounterEnabled"] != null)
					{
						ReminderAndCounterEnabled = Request.Cookies["ReminderAndCounterEnabled"].Value == "1";
						userInfoProvider.ReminderAndCounterEnabled = ReminderAndCounterEnabled;
					}
					else
					{
						ReminderAndCounterEnabled = userInfoProvider.ReminderAndCounterEnabled;
						CookieHelper.AddCookie("ReminderAndCounterEnabled", ReminderAndCounterEnabled ? "1" : "0");
					}

					bool SoundNotificationEnabled = false;
					if (Request.Cookies["SoundNotificationEnabled"] != null)
					{
						SoundNotificationEnabled = Request.Cookies["SoundNotificationEnabled"].Value == "1";
						userInfoProvider.SoundNotificationEnabled = SoundNotificationEnabled;
					}
					else
					{
						SoundNotificationEnabled = userInfoProvider.SoundNotificationEnabled;
						CookieHelper.AddCookie("SoundNotificationEnabled", SoundNotificationEnabled ? "1" : "0");
					}

					return new JsonResult()
					{
						Data = new SessionInformationResult()
						{
							IsOperationSuccessful = true,
							TSIsEnabled = userInfoProvider.IsSpeechServiceEnabled ? userInfoProvider.TSIsEnabled : false,
							AutoBackspaceMs = autoBackspace,
							AutoRefreshTimeInSeconds = config.AutoRefreshTimeInSeconds,
							WindingSpeed = windingSpeed,
							IsAuthor = userInfoProvider.Role == UserRole.Author,
							SessionTimeoutInMinutes = Session.Timeout,
							DevMode = userInfoProvider.DevMode,
							SRIsEnabled = userInfoProvider.IsSpeechServiceEnabled ? userInfoProvider.SRIsEnabled : false,
							LinkLocalServiceInstaller = localServiceInstaller,
							FootControlButtons = footControllButtons,
							IsUnreadEnabled = IsUnreadEnabled,
							ReminderAndCounterEnabled = IsUnreadEnabled && ReminderAndCounterEnabled,
							SoundNotificationEnabled = IsUnreadEnabled && ReminderAndCounterEnabled && SoundNotificationEnabled,
							SessionID = Session.SessionID,
							ValidateNewAudioFileNameRegExp = "^([A-Za-z0-9_\\-\\(\\)@][A-Za-z0-9_\\-\\(\\)@\\.\\s]{1,252}[A-Za-z0-9_\\-\\(\\)@\\.]|([A-Za-z0-9_\\-\\(\\)@][A-Za-z0-9_\\-\\(\\)@\\.]?))$",
							OnlineHelpUrl = getMainOnlineHelpURLFromServiceSettings(config, userInfoProvider)
						}
					};
				}
				catch (Exception ex)
				{
					logger.Error(ex);

					var initializationFailed = OF.GetInstance<ErrorHelper>().CreateErrorMessage("InitializationFailed");
					var contactUsAlerting = CommonErrorHelper.CreateErrorMessage("IfYouExperienceThisMultipleTimesContactOurSupport");
					return new JsonResult()
					{
						Data = new SessionInformationResult()
						{
							ErrorDescription = string.Format("{0}\n\n{1}", initializationFailed.Text, contactUsAlerting.Text),
							EnglishErrorDescription = string.Format("{0}\n\n{1}", initializationFailed.EnglishText, contactUsAlerting.EnglishText)
						}
					};
				}
			}
		}

		private string getMainOnlineHelpURLFromServiceSettings(WebAccessConfigurationSettings serviceSettings, UserInformationProvider userInfoProvider)
		{
			using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod(), ""))
			{
				string mainHelpURLToReturn = serviceSettings.MainOnlineHelpURL;
				Trace.LogC("MainOnlineHelpURL is: " + mainHelpURLToReturn);
				try
				{
					UserRole userRole = userInfoProvider != null ? userInfoProvider.Role : UserRole.Author;
					string userRoleStringForHelpURL = getRoleStringForHelpURL(userRole);
					mainHelpURLToReturn = this.replacePlaceHolder(mainHelpURLToReturn, "{{user_role}}", userRoleStringForHelpURL);
				}
				catch (Exception ex)
				{
					logger.Error(ex);
				}				
				return mainHelpURLToReturn;
			}
		}

		private string replacePlaceHolder(string original, string placeHolder, string placeHolderValue)
		{
			return System.Text.RegularExpressions.Regex.Replace(original, System.Text.RegularExpressions.Regex.Escape(placeHolder), placeHolderValue, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		private string getRoleStringForHelpURL(UserRole userRole)
		{
			Trace.LogEnterC($"{userRole}");
			switch(userRole)
			{
				case UserRole.Author:
					return "author";
				default:
					return "transcriptionist";
			}
		}

		[GeneratedCode("T4MVC", "2.0")]
		public readonly string Area = "";
		[GeneratedCode("T4MVC", "2.0")]
		public readonly string Name = "Home";

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public HomeController() { }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		protected HomeController(T4MVC.Dummy d) { }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToAction(ActionResult result)
		{
			var callInfo = result.GetT4MVCResult();
			return RedirectToRoute(callInfo.RouteValueDictionary);
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToAction(Task<ActionResult> taskResult)
		{
			return RedirectToAction(taskResult.Result);
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
		{
			var callInfo = result.GetT4MVCResult();
			return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		protected RedirectToRouteResult RedirectToActionPermanent(Task<ActionResult> taskResult)
		{
			return RedirectToActionPermanent(taskResult.Result);
		}

		[NonAction]
		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public virtual ActionResult SetLocalFileServicesPort()
		{
			return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.SetLocalFileServicesPort, null);
		}

		[NonAction]
		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public virtual JsonResult QuerySessionInfo()
		{
			return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.QuerySessionInfo, null);
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public HomeController Actions { get { return MVC.Home; } }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public ActionNamesClass ActionNames { get { return s_actions; } }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_Index IndexParams { get { return s_params_Index; } }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_SetLocalFileServicesPort SetLocalFileServicesPortParams { get { return s_params_SetLocalFileServicesPort; } }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public ActionParamsClass_QuerySessionInfo QuerySessionInfoParams { get { return s_params_QuerySessionInfo; } }

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public ViewsClass Views { get { return s_views; } }

		static readonly ActionNamesClass s_actions = new ActionNamesClass();
		static readonly ActionParamsClass_Index s_params_Index = new ActionParamsClass_Index();
		static readonly ActionParamsClass_SetLocalFileServicesPort s_params_SetLocalFileServicesPort = new ActionParamsClass_SetLocalFileServicesPort();
		static readonly ActionParamsClass_QuerySessionInfo s_params_QuerySessionInfo = new ActionParamsClass_QuerySessionInfo();
		static readonly ViewsClass s_views = new ViewsClass();

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public class ActionNamesClass
		{
			public readonly string Index = "Index";
			public readonly string SetLocalFileServicesPort = "SetLocalFileServicesPort";
			public readonly string QuerySessionInfo = "QuerySessionInfo";
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public class ActionNameConstants
		{
			public const string Index = "Index";
			public const string SetLocalFileServicesPort = "SetLocalFileServicesPort";
			public const string QuerySessionInfo = "QuerySessionInfo";
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_Index
		{
			public readonly string id = "id";
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_SetLocalFileServicesPort
		{
			public readonly string request = "request";
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public class ActionParamsClass_QuerySessionInfo
		{
			public readonly string request = "request";
		}

		[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
		public class ViewsClass
		{
			static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();
			public _ViewNamesClass ViewNames { get { return s_ViewNames; } }
			public class _ViewNamesClass
			{
				public readonly string Index = "Index";
				public readonly string NotSupportedBrowser = "NotSupportedBrowser";
				public readonly string NotSupportedPlatform = "NotSupportedPlatform";
			}
			public readonly string Index = "~/Views/Home/Index.cshtml";
			public readonly string NotSupportedBrowser = "~/Views/Home/NotSupportedBrowser.cshtml";
			public readonly string NotSupportedPlatform = "~/Views/Home/NotSupportedPlatform.cshtml";
		}
	}

	[GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
	public class T4MVC_HomeController : HomeController
	{
		public T4MVC_HomeController() : base(T4MVC.Dummy.Instance) { }

		[NonAction]
		public override ActionResult Index(string id)
		{
			var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Index, null);
			ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "id", id);
			return callInfo;
		}

		[NonAction]
		public override ActionResult SetLocalFileServicesPort(SetLocalFileServicesPortRequest request)
		{
			var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.SetLocalFileServicesPort, null);
			ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "request", request);
			return callInfo;
		}

		[NonAction]
		public override JsonResult QuerySessionInfo(QuerySessionInfoRequest request)
		{
			var callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.QuerySessionInfo, null);
			ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "request", request);
			return callInfo;
		}
	}
}
