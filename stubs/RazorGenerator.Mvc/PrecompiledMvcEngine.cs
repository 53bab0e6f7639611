// Stand-in for RazorGenerator.Mvc (not served here): the view engine that serves views compiled into an
// assembly, each a class with [PageVirtualPath("~/Views/...cshtml")] (views, partials, layouts, _ViewStart
// pages), for MVC (IViewEngine) and for WebPages' start page and layout lookups (IVirtualPathFactory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
	public class PrecompiledMvcEngine : VirtualPathProviderViewEngine, IVirtualPathFactory
	{
		private readonly Dictionary<string, Type> _pageTypes;
		private readonly DateTime _assemblyLastWriteTimeUtc;

		public PrecompiledMvcEngine(Assembly assembly)
		{
			_pageTypes = assembly.GetTypes()
				.Where(type => typeof(WebPageRenderingBase).IsAssignableFrom(type) && !type.IsAbstract)
				.Select(type => new { Type = type, Attribute = type.GetCustomAttribute<PageVirtualPathAttribute>() })
				.Where(page => page.Attribute != null)
				.ToDictionary(page => page.Attribute.VirtualPath, page => page.Type, StringComparer.OrdinalIgnoreCase);
			_assemblyLastWriteTimeUtc = File.GetLastWriteTimeUtc(new Uri(assembly.CodeBase).LocalPath);

			AreaViewLocationFormats = new[] { "~/Areas/{2}/Views/{1}/{0}.cshtml", "~/Areas/{2}/Views/Shared/{0}.cshtml" };
			AreaMasterLocationFormats = AreaViewLocationFormats;
			AreaPartialViewLocationFormats = AreaViewLocationFormats;
			ViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
			MasterLocationFormats = ViewLocationFormats;
			PartialViewLocationFormats = ViewLocationFormats;
			FileExtensions = new[] { "cshtml" };
		}

		/// <summary>When set, a .cshtml file on disk that is newer than the assembly is left to the other view engines.</summary>
		public bool UsePhysicalViewsIfNewer { get; set; }

		public bool Exists(string virtualPath)
		{
			return _pageTypes.ContainsKey(virtualPath) && !(UsePhysicalViewsIfNewer && IsPhysicalFileNewer(virtualPath));
		}

		public object CreateInstance(string virtualPath)
		{
			Type type;
			if (!Exists(virtualPath) || !_pageTypes.TryGetValue(virtualPath, out type))
			{
				return null;
			}
			return Activator.CreateInstance(type);
		}

		protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
		{
			return Exists(virtualPath);
		}

		protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
		{
			return new PrecompiledMvcView(controllerContext, partialPath, null, false, this);
		}

		protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
		{
			return new PrecompiledMvcView(controllerContext, viewPath, masterPath, true, this);
		}

		private bool IsPhysicalFileNewer(string virtualPath)
		{
			if (!HostingEnvironment.IsHosted)
			{
				return false;
			}
			string physicalPath = HostingEnvironment.MapPath(virtualPath);
			return File.Exists(physicalPath) && File.GetLastWriteTimeUtc(physicalPath) > _assemblyLastWriteTimeUtc;
		}

		/// <summary>A Razor view whose page is made from the compiled class instead of being compiled from the .cshtml.</summary>
		private class PrecompiledMvcView : RazorView
		{
			private readonly PrecompiledMvcEngine _engine;

			public PrecompiledMvcView(ControllerContext controllerContext, string viewPath, string layoutPath, bool runViewStartPages, PrecompiledMvcEngine engine)
				: base(controllerContext, viewPath, layoutPath, runViewStartPages, new[] { "cshtml" })
			{
				_engine = engine;
			}

			public override void Render(ViewContext viewContext, TextWriter writer)
			{
				object page = _engine.CreateInstance(ViewPath);
				if (page == null)
				{
					throw new InvalidOperationException("No precompiled view for " + ViewPath + ".");
				}
				RenderView(viewContext, writer, page);
			}
		}
	}
}
