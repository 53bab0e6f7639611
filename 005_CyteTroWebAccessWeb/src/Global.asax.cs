using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.App_Start;
using CyteTro.WebAccess.Web.Filters;
using CyteTro.WebAccess.Web.InfoProvider;
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy;

namespace CyteTro.WebAccess.Web
{
	public class MvcApplication : HttpApplication
	{
		private static readonly object _viewEngineLock = new object();
		private static bool _viewEngineStarted;

		protected void Application_Start()
		{
			// Relative paths in the settings (SEE root, program data) are relative to the site folder.
			Directory.SetCurrentDirectory(HttpRuntime.AppDomainAppPath);

			OF.RegisterInstance(new WebAccessConfigurationSettings());
			BackEndHelper.I.HistoryPathStrategy = new WAProgramDataHistoryPathStrategy();

			GlobalFilters.Filters.Add(new ActionExceptionHandler());

			RouteTable.Routes.MapMvcAttributeRoutes();
			RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
		}

		protected void Application_BeginRequest()
		{
			// RazorGeneratorMvcStart reads Request.IsLocal, so it runs with the first request.
			lock (_viewEngineLock)
			{
				if (!_viewEngineStarted)
				{
					RazorGeneratorMvcStart.Start();
					_viewEngineStarted = true;
				}
			}
		}
	}
}
