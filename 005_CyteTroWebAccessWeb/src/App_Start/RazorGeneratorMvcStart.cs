using RazorGenerator.Mvc;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;

namespace CyteTro.WebAccess.Web.App_Start
{
    /// <summary>
    /// Class to start RazorGenerator runtime.
    /// </summary>
    public static class RazorGeneratorMvcStart
    {
        /// <summary>
        /// Starts RazorGenerator Runtime engine.
        /// </summary>
        public static void Start()
        {
            // Views are read from the assembly. Only on local requests may a newer physical
            // .cshtml take precedence, which lets developers edit views without rebuilding.
            var engine = new PrecompiledMvcEngine(typeof(RazorGeneratorMvcStart).Assembly)
            {
                UsePhysicalViewsIfNewer = HttpContext.Current.Request.IsLocal
            };

            // Inserted at index 0 so the precompiled engine is asked before the default Razor
            // engine.
            ViewEngines.Engines.Insert(0, engine);

            // StartPage lookups are done by WebPages. 
            VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
        }
    }
}
