using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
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
			NewRequest("http://localhost/");
			HttpContext.Current.User = new WindowsPrincipal(new SignedInWindowsIdentity("DOMAIN\\" + user));
			if (loggedIn)
			{
				var retriever = new UserAndGroupSettingRetriever();
				retriever.Initialize(SeeRoot, user, role);
				new LoginManager(new LoginParams("sid")).StoreSettingsInSession(user, user, retriever.GetSettingsForSession());
			}
		}

		/// <summary>
		/// A new request of the same session and user (or of the session given): a POST when it has a body,
		/// with the headers given as name/value pairs.
		/// </summary>
		public WebRequest NewRequest(string url, byte[] body = null, HttpSessionStateContainer session = null, params string[] headers)
		{
			var old = HttpContext.Current;
			var request = new WebRequest(new Uri(new Uri("http://localhost/"), url), body, headers);
			var ctx = new HttpContext(request);
			session = session ?? old?.Items["session"] as HttpSessionStateContainer ?? new HttpSessionStateContainer("sid", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
			SessionStateUtility.AddHttpSessionStateToContext(ctx, session);
			ctx.Items["session"] = session;
			ctx.User = old?.User;
			HttpContext.Current = ctx;
			return request;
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

	/// <summary>
	/// A request of the site as the browser or its script sends it (a raw body, any headers); unlike a bare
	/// HttpRequest it can render pages (which ask whether the request is local). It keeps what the response sends.
	/// </summary>
	public sealed class WebRequest : SimpleWorkerRequest
	{
		private static readonly string SiteFolder = Path.Combine(WebSession.RepoRoot, "005_CyteTroWebAccessWeb");
		private readonly byte[] _body;
		private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public readonly MemoryStream Sent = new MemoryStream();
		public readonly NameValueCollection SentHeaders = new NameValueCollection();
		public int Status;

		public WebRequest(Uri url, byte[] body, string[] headers)
			: base("/", SiteFolder, url.AbsolutePath.TrimStart('/'), url.Query.TrimStart('?'), TextWriter.Null)
		{
			_body = body;
			for (int i = 0; i < headers.Length; i += 2) _headers[headers[i]] = headers[i + 1];
		}

		/// <summary>The page as sent to the browser.</summary>
		public string Output => Encoding.UTF8.GetString(Sent.ToArray());

		public override string MapPath(string virtualPath) => Path.Combine(SiteFolder, virtualPath.TrimStart('~', '/'));
		public override string GetHttpVerbName() => _body == null ? "GET" : "POST";
		public override string GetKnownRequestHeader(int index) => index == HeaderContentLength ? _body?.Length.ToString() : Header(GetKnownRequestHeaderName(index));
		public override string GetUnknownRequestHeader(string name) => Header(name);
		public override string[][] GetUnknownRequestHeaders() => _headers.Where(h => GetKnownRequestHeaderIndex(h.Key) < 0).Select(h => new[] { h.Key, h.Value }).ToArray();
		public override byte[] GetPreloadedEntityBody() => _body;
		public override int GetPreloadedEntityBodyLength() => _body?.Length ?? 0;
		public override int GetTotalEntityBodyLength() => _body?.Length ?? 0;
		public override bool IsEntireEntityBodyIsPreloaded() => true;
		public override void SendStatus(int statusCode, string statusDescription) => Status = statusCode;
		public override void SendKnownResponseHeader(int index, string value) => SentHeaders[GetKnownResponseHeaderName(index)] = value;
		public override void SendUnknownResponseHeader(string name, string value) => SentHeaders[name] = value;
		public override void SendResponseFromMemory(byte[] data, int length) => Sent.Write(data, 0, length);

		private string Header(string name) => _headers.TryGetValue(name, out string value) ? value : null;
	}
}
