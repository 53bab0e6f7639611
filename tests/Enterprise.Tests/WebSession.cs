using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Configuration;
using CyteTro.WebAccess.Web;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Managers.Login;
using WindowsSignIn;
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy;
using Zentevik.GALNENIA.SpeechExec.Shared;

// The web tests share the app-wide registrations (OF) and HttpContext.Current, as requests of one site do.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
	/// <summary>
	/// A request of a signed-in user, behind the licence wall: a copy of the sample SEE root, the
	/// settings registered as Application_Start does, HttpContext.Current with its session, and the
	/// user's settings stored in the session as the login does before it asks for the seat.
	/// </summary>
	public sealed class WebSession : IDisposable
	{
		public static readonly string RepoRoot = FindRepoRoot();

		public readonly string Root = Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N"));
		public string SeeRoot => Path.Combine(Root, "see-root");
		public string Pending => Path.Combine(SeeRoot, "Dictations", "Pending");

		static WebSession()
		{
			// What a hosting application domain carries: System.Web reads its configuration (e.g. for
			// cookies) from the site's Web.config through these.
			AppDomain.CurrentDomain.SetData(".appDomain", "*");
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".appPath", Path.Combine(RepoRoot, "005_CyteTroWebAccessWeb") + Path.DirectorySeparatorChar);
		}

		public WebSession(string user = "author", enWorklistUserRoleEnum role = enWorklistUserRoleEnum.Author, bool loggedIn = true)
		{
			CopyFolder(Path.Combine(RepoRoot, "stubs", "see-root"), SeeRoot);
			// The site's own appSettings, with the SEE root and program data moved to the copy.
			var settings = XDocument.Load(Path.Combine(RepoRoot, "005_CyteTroWebAccessWeb", "Web.config")).Descendants("appSettings").Elements("add")
				.ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
			settings["SEERootDirectory"] = SeeRoot;
			settings["ProgramDataDirectory"] = Path.Combine(Root, "data");
			OF.RegisterInstance(new WebAccessConfigurationSettings(new DictionaryConfigurationProvider(settings)));
			BackEndHelper.I.HistoryPathStrategy = new WAProgramDataHistoryPathStrategy();
			NewRequest("http://localhost/", user);
			if (loggedIn)
			{
				var retriever = new UserAndGroupSettingRetriever();
				retriever.Initialize(SeeRoot, user, role);
				new LoginManager(new LoginParams("sid")).StoreSettingsInSession(user, user, retriever.GetSettingsForSession());
			}
		}

		/// <summary>A new request of the same session (same session state).</summary>
		public HttpContext NewRequest(string url, string user = null, string body = null)
		{
			var old = HttpContext.Current;
			var ctx = new HttpContext(new HttpRequest("", url, new Uri(url).Query.TrimStart('?')), new HttpResponse(new StringWriter()));
			var session = old?.Items["session"] as HttpSessionStateContainer ?? new HttpSessionStateContainer("sid", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
			SessionStateUtility.AddHttpSessionStateToContext(ctx, session);
			ctx.Items["session"] = session;
			ctx.User = new WindowsPrincipal(new SignedInWindowsIdentity("DOMAIN\\" + (user ?? UserName(old))));
			HttpContext.Current = ctx;
			return ctx;
		}

		public T Controller<T>() where T : Controller, new()
		{
			var controller = new T();
			controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
			controller.Url = new UrlHelper(controller.ControllerContext.RequestContext, RouteTable.Routes);
			return controller;
		}

		public UserInformationProvider User => new UserInformationProvider();

		public void Dispose()
		{
			HttpContext.Current = null;
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}

		private static string UserName(HttpContext ctx) => ctx.User.Identity.Name.Substring(ctx.User.Identity.Name.IndexOf('\\') + 1);

		private static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string dir in Directory.GetDirectories(from)) CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		private static string FindRepoRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Enterprise.sln"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}
	}
}
