using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;
using CyteTro.WebAccess.Web.ScriptViewModels;
using GetDictationPageRequest = CyteTro.Service.Logic.DataAccess.GetDictationPageRequest;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_DictationController : DictationController
    {
        public T4MVC_DictationController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override JsonResult GetDictationPage(GetDictationPageRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetDictationPage, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult EditDictation(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.EditDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult SendDictationForTS(SendForTSRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.SendDictationForTS, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult GetTSAccountInformation()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetTSAccountInformation, null);
        }

        [NonAction]
        public override JsonResult RecallDictationFromMivoRioService(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RecallDictationFromMivoRioService, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult SendDictationForSR(SendForSRRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.SendDictationForSR, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult GetSRAccountInformation()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetSRAccountInformation, null);
        }

        [NonAction]
        public override JsonResult FinishOrSuspendDictation(FinishOrSuspendDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.FinishOrSuspendDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult CancelDictation(CancelDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.CancelDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult AssignPriorityToDictation(AssignPriorityToDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.AssignPriorityToDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult RequestUploadDictationForm()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestUploadDictationForm, null);
        }

        [NonAction]
        public override JsonResult RequestFinishSuspendDictationForm(RequestFinishSuspendDictationFormRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestFinishSuspendDictationForm, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult RequestSelectNumberOfSpeakersForm()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestSelectNumberOfSpeakersForm, null);
        }

        [NonAction]
        public override JsonResult RequestSelectSRLanguageForm()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestSelectSRLanguageForm, null);
        }

        [NonAction]
        public override JsonResult CheckAttachment(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.CheckAttachment, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult CheckDictation(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.CheckDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult FinalizeUploadedDictation(FinalizeUploadDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.FinalizeUploadedDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult DeleteDictation(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.DeleteDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult FinishOrSuspendAndAttachToDictation(FinishOrSuspendAndAttachToDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.FinishOrSuspendAndAttachToDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult RequestLocalServiceMissingForm()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestLocalServiceMissingForm, null);
        }

        [NonAction]
        public override JsonResult RequestChangeDictationStateForm(ChangeDictationStateRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestChangeDictationStateForm, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult ChangeStateToDictation(ChangeStateRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.ChangeStateToDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult PrepareChangeDictationPropertiesRequest(ChangeStateRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.PrepareChangeDictationPropertiesRequest, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult RequestChangeDictationPropertiesForm(ChangeDictationPropertiesRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestChangeDictationPropertiesForm, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult ChangePropertiesToDictation(ChangePropertiesRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.ChangePropertiesToDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }
    }
}
