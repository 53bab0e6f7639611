#pragma warning disable 1591
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    public partial class DictationController
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Dictation";
        static readonly ActionNamesClass s_actions = new ActionNamesClass();
        static readonly ViewsClass s_views = new ViewsClass();
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public DictationController() { }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected DictationController(T4MVC.Dummy d) { }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Dictation";
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public DictationController Actions { get { return MVC.Dictation; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ActionNamesClass ActionNames { get { return s_actions; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public ViewsClass Views { get { return s_views; } }
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string GetDictationPage = "GetDictationPage";
            public readonly string EditDictation = "EditDictation";
            public readonly string SendDictationForTS = "SendDictationForTS";
            public readonly string GetTSAccountInformation = "GetTSAccountInformation";
            public readonly string RecallDictationFromMivoRioService = "RecallDictationFromMivoRioService";
            public readonly string SendDictationForSR = "SendDictationForSR";
            public readonly string GetSRAccountInformation = "GetSRAccountInformation";
            public readonly string FinishOrSuspendDictation = "FinishOrSuspendDictation";
            public readonly string CancelDictation = "CancelDictation";
            public readonly string AssignPriorityToDictation = "AssignPriorityToDictation";
            public readonly string RequestUploadDictationForm = "RequestUploadDictationForm";
            public readonly string RequestFinishSuspendDictationForm = "RequestFinishSuspendDictationForm";
            public readonly string RequestSelectNumberOfSpeakersForm = "RequestSelectNumberOfSpeakersForm";
            public readonly string RequestSelectSRLanguageForm = "RequestSelectSRLanguageForm";
            public readonly string CheckAttachment = "CheckAttachment";
            public readonly string CheckDictation = "CheckDictation";
            public readonly string FinalizeUploadedDictation = "FinalizeUploadedDictation";
            public readonly string DeleteDictation = "DeleteDictation";
            public readonly string FinishOrSuspendAndAttachToDictation = "FinishOrSuspendAndAttachToDictation";
            public readonly string RequestLocalServiceMissingForm = "RequestLocalServiceMissingForm";
            public readonly string RequestChangeDictationStateForm = "RequestChangeDictationStateForm";
            public readonly string ChangeStateToDictation = "ChangeStateToDictation";
            public readonly string PrepareChangeDictationPropertiesRequest = "PrepareChangeDictationPropertiesRequest";
            public readonly string RequestChangeDictationPropertiesForm = "RequestChangeDictationPropertiesForm";
            public readonly string ChangePropertiesToDictation = "ChangePropertiesToDictation";
            public readonly string SendDictationToArchive = "SendDictationToArchive";
        }

        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string GetDictationPage = "GetDictationPage";
            public const string EditDictation = "EditDictation";
            public const string SendDictationForTS = "SendDictationForTS";
            public const string GetTSAccountInformation = "GetTSAccountInformation";
            public const string RecallDictationFromMivoRioService = "RecallDictationFromMivoRioService";
            public const string SendDictationForSR = "SendDictationForSR";
            public const string GetSRAccountInformation = "GetSRAccountInformation";
            public const string FinishOrSuspendDictation = "FinishOrSuspendDictation";
            public const string CancelDictation = "CancelDictation";
            public const string AssignPriorityToDictation = "AssignPriorityToDictation";
            public const string RequestUploadDictationForm = "RequestUploadDictationForm";
            public const string RequestFinishSuspendDictationForm = "RequestFinishSuspendDictationForm";
            public const string RequestSelectNumberOfSpeakersForm = "RequestSelectNumberOfSpeakersForm";
            public const string RequestSelectSRLanguageForm = "RequestSelectSRLanguageForm";
            public const string CheckAttachment = "CheckAttachment";
            public const string CheckDictation = "CheckDictation";
            public const string FinalizeUploadedDictation = "FinalizeUploadedDictation";
            public const string DeleteDictation = "DeleteDictation";
            public const string FinishOrSuspendAndAttachToDictation = "FinishOrSuspendAndAttachToDictation";
            public const string RequestLocalServiceMissingForm = "RequestLocalServiceMissingForm";
            public const string RequestChangeDictationStateForm = "RequestChangeDictationStateForm";
            public const string ChangeStateToDictation = "ChangeStateToDictation";
            public const string PrepareChangeDictationPropertiesRequest = "PrepareChangeDictationPropertiesRequest";
            public const string RequestChangeDictationPropertiesForm = "RequestChangeDictationPropertiesForm";
            public const string ChangePropertiesToDictation = "ChangePropertiesToDictation";
            public const string SendDictationToArchive = "SendDictationToArchive";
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
