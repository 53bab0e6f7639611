using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;
using CyteTro.WebAccess.Web.ScriptViewModels;
using enDictationState = Zentevik.GALNENIA.SpeechExec.DictController.enDictationState;

namespace CyteTro.WebAccess.Web.Controllers
{
    [GeneratedCode("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_DictationFileController : DictationFileController
    {
        public T4MVC_DictationFileController() : base(T4MVC.Dummy.Instance)
        {
        }

        [NonAction]
        public override ActionResult UploadChunk()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UploadChunk, null);
        }

        [NonAction]
        public override JsonResult NewDictation()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.NewDictation, null);
        }

        [NonAction]
        public override ActionResult Finish(FinishRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Finish, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override ActionResult Suspend(FinishRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Suspend, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override ActionResult FinishOrSuspend(FinishRequest request, enDictationState dictationState)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FinishOrSuspend, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "dictationState", dictationState);
            return result;
        }

        [NonAction]
        public override ActionResult FinishAsNewDictation(FinishRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FinishAsNewDictation, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override ActionResult FinishedPoll(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FinishedPoll, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override ActionResult Cancel(RequestParamsBase requestParams)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Cancel, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "requestParams", requestParams);
            return result;
        }

        [NonAction]
        public override ActionResult Stream()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Stream, null);
        }

        [NonAction]
        public override JsonResult Recovery(RequestParamsBase request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.Recovery, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult PrepareRecovery()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.PrepareRecovery, null);
        }

        [NonAction]
        public override JsonResult RecordContinuePrecheck(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RecordContinuePrecheck, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult CopyFileToContiuneRecording(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.CopyFileToContiuneRecording, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override ActionResult FileCopiedPoll(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FileCopiedPoll, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }

        [NonAction]
        public override JsonResult RequestNewDictationFileNameDialog(EditDictationRequest request)
        {
            var result = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestNewDictationFileNameDialog, null);
            ModelUnbinderHelpers.AddRouteValues(result.RouteValueDictionary, "request", request);
            return result;
        }
    }
}
