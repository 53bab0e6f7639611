#pragma warning disable 1591
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    public partial class DictationFileController
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "DictationFile";
        static readonly ActionNamesClass s_actions = new ActionNamesClass();
        static readonly ActionParamsClass_Finish s_params_Finish = new ActionParamsClass_Finish();
        static readonly ActionParamsClass_Suspend s_params_Suspend = new ActionParamsClass_Suspend();
        static readonly ActionParamsClass_FinishOrSuspend s_params_FinishOrSuspend = new ActionParamsClass_FinishOrSuspend();
        static readonly ActionParamsClass_FinishAsNewDictation s_params_FinishAsNewDictation = new ActionParamsClass_FinishAsNewDictation();
        static readonly ActionParamsClass_FinishedPoll s_params_FinishedPoll = new ActionParamsClass_FinishedPoll();
        static readonly ActionParamsClass_Cancel s_params_Cancel = new ActionParamsClass_Cancel();
        static readonly ActionParamsClass_Recovery s_params_Recovery = new ActionParamsClass_Recovery();
        static readonly ActionParamsClass_RecordContinuePrecheck s_params_RecordContinuePrecheck = new ActionParamsClass_RecordContinuePrecheck();
        static readonly ActionParamsClass_CopyFileToContiuneRecording s_params_CopyFileToContiuneRecording = new ActionParamsClass_CopyFileToContiuneRecording();
        static readonly ActionParamsClass_FileCopiedPoll s_params_FileCopiedPoll = new ActionParamsClass_FileCopiedPoll();
        static readonly ActionParamsClass_RequestNewDictationFileNameDialog s_params_RequestNewDictationFileNameDialog = new ActionParamsClass_RequestNewDictationFileNameDialog();
        static readonly ViewsClass s_views = new ViewsClass();
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public DictationFileController() { }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected DictationFileController(T4MVC.Dummy d) { }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected System.Web.Mvc.RedirectToRouteResult RedirectToAction(System.Web.Mvc.ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoute(callInfo.RouteValueDictionary);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected System.Web.Mvc.RedirectToRouteResult RedirectToAction(System.Threading.Tasks.Task<System.Web.Mvc.ActionResult> taskResult)
        {
            return RedirectToAction(taskResult.Result);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected System.Web.Mvc.RedirectToRouteResult RedirectToActionPermanent(System.Web.Mvc.ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected System.Web.Mvc.RedirectToRouteResult RedirectToActionPermanent(System.Threading.Tasks.Task<System.Web.Mvc.ActionResult> taskResult)
        {
            return RedirectToActionPermanent(taskResult.Result);
        }

        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult Finish()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Finish);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult Suspend()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Suspend);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult FinishOrSuspend()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FinishOrSuspend);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult FinishAsNewDictation()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FinishAsNewDictation);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult FinishedPoll()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FinishedPoll);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult Cancel()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Cancel);
        }

        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.JsonResult Recovery()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.Recovery);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.JsonResult RecordContinuePrecheck()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RecordContinuePrecheck);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.JsonResult CopyFileToContiuneRecording()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.CopyFileToContiuneRecording);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.ActionResult FileCopiedPoll()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.FileCopiedPoll);
        }
        [NonAction]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual System.Web.Mvc.JsonResult RequestNewDictationFileNameDialog()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.RequestNewDictationFileNameDialog);
        }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "DictationFile";
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public DictationFileController Actions { get { return MVC.DictationFile; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionNamesClass ActionNames { get { return s_actions; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_Finish FinishParams { get { return s_params_Finish; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_Suspend SuspendParams { get { return s_params_Suspend; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_FinishOrSuspend FinishOrSuspendParams { get { return s_params_FinishOrSuspend; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_FinishAsNewDictation FinishAsNewDictationParams { get { return s_params_FinishAsNewDictation; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_FinishedPoll FinishedPollParams { get { return s_params_FinishedPoll; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_Cancel CancelParams { get { return s_params_Cancel; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_Recovery RecoveryParams { get { return s_params_Recovery; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_RecordContinuePrecheck RecordContinuePrecheckParams { get { return s_params_RecordContinuePrecheck; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_CopyFileToContiuneRecording CopyFileToContiuneRecordingParams { get { return s_params_CopyFileToContiuneRecording; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_FileCopiedPoll FileCopiedPollParams { get { return s_params_FileCopiedPoll; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionParamsClass_RequestNewDictationFileNameDialog RequestNewDictationFileNameDialogParams { get { return s_params_RequestNewDictationFileNameDialog; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ViewsClass Views { get { return s_views; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string UploadChunk = "UploadChunk";
            public readonly string NewDictation = "NewDictation";
            public readonly string Finish = "Finish";
            public readonly string Suspend = "Suspend";
            public readonly string FinishOrSuspend = "FinishOrSuspend";
            public readonly string FinishAsNewDictation = "FinishAsNewDictation";
            public readonly string FinishedPoll = "FinishedPoll";
            public readonly string Cancel = "Cancel";
            public readonly string Stream = "Stream";
            public readonly string Recovery = "Recovery";
            public readonly string PrepareRecovery = "PrepareRecovery";
            public readonly string RecordContinuePrecheck = "RecordContinuePrecheck";
            public readonly string CopyFileToContiuneRecording = "CopyFileToContiuneRecording";
            public readonly string FileCopiedPoll = "FileCopiedPoll";
            public readonly string RequestNewDictationFileNameDialog = "RequestNewDictationFileNameDialog";
        }

        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string UploadChunk = "UploadChunk";
            public const string NewDictation = "NewDictation";
            public const string Finish = "Finish";
            public const string Suspend = "Suspend";
            public const string FinishOrSuspend = "FinishOrSuspend";
            public const string FinishAsNewDictation = "FinishAsNewDictation";
            public const string FinishedPoll = "FinishedPoll";
            public const string Cancel = "Cancel";
            public const string Stream = "Stream";
            public const string Recovery = "Recovery";
            public const string PrepareRecovery = "PrepareRecovery";
            public const string RecordContinuePrecheck = "RecordContinuePrecheck";
            public const string CopyFileToContiuneRecording = "CopyFileToContiuneRecording";
            public const string FileCopiedPoll = "FileCopiedPoll";
            public const string RequestNewDictationFileNameDialog = "RequestNewDictationFileNameDialog";
        }


        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_Finish
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_Suspend
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_FinishOrSuspend
        {
            public readonly string request = "request";
            public readonly string dictationState = "dictationState";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_FinishAsNewDictation
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_FinishedPoll
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_Cancel
        {
            public readonly string requestParams = "requestParams";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_Recovery
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_RecordContinuePrecheck
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_CopyFileToContiuneRecording
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_FileCopiedPoll
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionParamsClass_RequestNewDictationFileNameDialog
        {
            public readonly string request = "request";
        }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ViewsClass
        {
            static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();
            public _ViewNamesClass ViewNames { get { return s_ViewNames; } }
            public class _ViewNamesClass
            {
            }
        }
    }
}
#pragma warning restore 1591
