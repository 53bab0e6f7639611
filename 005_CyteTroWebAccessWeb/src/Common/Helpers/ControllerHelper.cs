using System.IO;
using System.Web.Mvc;

namespace CyteTro.Web.Common.Helpers
{
    public class ControllerHelper
    {
        /// <summary>
        /// Renders a partial view with the given model into a string, for a JSON result to carry.
        /// </summary>
        public string RenderPartialViewToString(Controller controller, string viewName, object model)
        {
            controller.ViewData.Model = model;
            using (var writer = new StringWriter())
            {
                ViewEngineResult viewResult = ViewEngines.Engines.FindPartialView(controller.ControllerContext, viewName);
                var viewContext = new ViewContext(controller.ControllerContext, viewResult.View, controller.ViewData, controller.TempData, writer);
                viewResult.View.Render(viewContext, writer);
                viewResult.ViewEngine.ReleaseView(controller.ControllerContext, viewResult.View);
                return writer.ToString();
            }
        }
    }
}
