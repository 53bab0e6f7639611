// Stand-in for the runtime part of T4MVC (package T4MVCExtensions, not served here): the members that the
// generated T4MVC code (Links/T4MVC.cs, Controllers/T4MVC.cs, *.generated.cs) and the controllers call.
using System;
using System.IO;
using System.Web.Hosting;
using System.Web.Routing;

namespace System.Web.Mvc
{
	/// <summary>An action call recorded by a generated T4MVC_ controller: where it goes and with which values.</summary>
	public interface IT4MVCActionResult
	{
		string Controller { get; set; }
		string Action { get; set; }
		string Protocol { get; set; }
		RouteValueDictionary RouteValueDictionary { get; set; }
	}

	public static class T4Extensions
	{
		public static IT4MVCActionResult GetT4MVCResult(this ActionResult result)
		{
			IT4MVCActionResult t4Result = result as IT4MVCActionResult;
			if (t4Result == null)
			{
				throw new InvalidOperationException("The action result was not made by a T4MVC action call (MVC.<Controller>.<Action>(...)).");
			}
			return t4Result;
		}

		public static void InitMVCT4Result(this IT4MVCActionResult result, string area, string controller, string action, string protocol = null)
		{
			result.Controller = controller;
			result.Action = action;
			result.Protocol = protocol;
			result.RouteValueDictionary = new RouteValueDictionary
			{
				{ "Area", area ?? string.Empty },
				{ "Controller", controller },
				{ "Action", action }
			};
		}

		/// <summary>The URL of the recorded action call, by the routes of the application.</summary>
		public static string Action(this UrlHelper urlHelper, ActionResult result)
		{
			IT4MVCActionResult t4Result = result.GetT4MVCResult();
			return urlHelper.RouteUrl(null, t4Result.RouteValueDictionary, t4Result.Protocol, null);
		}

		/// <summary>Whether the file of a virtual path (~/...) exists in the running web application.</summary>
		public static bool FileExists(string virtualPath)
		{
			if (!HostingEnvironment.IsHosted)
			{
				return false;
			}
			return File.Exists(HostingEnvironment.MapPath(virtualPath));
		}

		/// <summary>A short stamp of the file's last change, for making links to it change when it does.</summary>
		public static string TimestampString(string virtualPath)
		{
			if (!HostingEnvironment.IsHosted)
			{
				return string.Empty;
			}
			string filePath = HostingEnvironment.MapPath(virtualPath);
			if (!File.Exists(filePath))
			{
				return string.Empty;
			}
			return (File.GetLastWriteTimeUtc(filePath).Ticks / TimeSpan.TicksPerSecond).ToString("x");
		}
	}

	public static class ModelUnbinderHelpers
	{
		/// <summary>Adds an action parameter to the route values of a recorded action call.</summary>
		public static void AddRouteValues(RouteValueDictionary routeValueDictionary, string routeName, object routeValue)
		{
			routeValueDictionary[routeName] = routeValue;
		}
	}
}
