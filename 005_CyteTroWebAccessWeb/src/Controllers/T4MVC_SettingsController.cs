using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;
using CyteTro.WebAccess.Web.ScriptViewModels;
using UserNotificationSettings = CyteTro.Service.Logic.Model.UserNotificationSettings;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_SettingsController : SettingsController
    {
        public T4MVC_SettingsController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult SaveUserPlayerSettings(SaveUserPlayerSettingsRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.SaveUserPlayerSettings, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override ActionResult SaveUserFCSettings(SaveUserFCSettingsRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.SaveUserFCSettings, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult RequestNotificationSettingsForm()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestNotificationSettingsForm, null);
        }

        [NonAction]
        public override JsonResult SaveNotificationSettings(UserNotificationSettings data)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.SaveNotificationSettings, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "data", data);
            return result;
        }
    }
}
