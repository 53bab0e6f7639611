// T4MVC runtime version: 2.0
#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
public static class MVC
{
    public static CyteTro.WebAccess.Web.Controllers.AccountController Account = new CyteTro.WebAccess.Web.Controllers.T4MVC_AccountController();
    public static CyteTro.WebAccess.Web.Controllers.DictationController Dictation = new CyteTro.WebAccess.Web.Controllers.T4MVC_DictationController();
    public static CyteTro.WebAccess.Web.Controllers.DictationFileController DictationFile = new CyteTro.WebAccess.Web.Controllers.T4MVC_DictationFileController();
    public static CyteTro.WebAccess.Web.Controllers.DownloadController Download = new CyteTro.WebAccess.Web.Controllers.T4MVC_DownloadController();
    public static CyteTro.WebAccess.Web.Controllers.ErrorController Error = new CyteTro.WebAccess.Web.Controllers.T4MVC_ErrorController();
    public static CyteTro.WebAccess.Web.Controllers.HomeController Home = new CyteTro.WebAccess.Web.Controllers.T4MVC_HomeController();
    public static CyteTro.WebAccess.Web.Controllers.LoginController Login = new CyteTro.WebAccess.Web.Controllers.T4MVC_LoginController();
    public static CyteTro.WebAccess.Web.Controllers.SettingsController Settings = new CyteTro.WebAccess.Web.Controllers.T4MVC_SettingsController();
    public static CyteTro.WebAccess.Web.Controllers.StreamController Stream = new CyteTro.WebAccess.Web.Controllers.T4MVC_StreamController();
    public static CyteTro.WebAccess.Web.Controllers.SupportController Support = new CyteTro.WebAccess.Web.Controllers.T4MVC_SupportController();
    public static CyteTro.WebAccess.Web.Controllers.TestController Test = new CyteTro.WebAccess.Web.Controllers.T4MVC_TestController();
    public static T4MVC.CommonController Common = new T4MVC.CommonController();
    public static T4MVC.SharedController Shared = new T4MVC.SharedController();
}

[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
internal class T4MVC_System_Web_Mvc_ActionResult : System.Web.Mvc.ActionResult, System.Web.Mvc.IT4MVCActionResult
{
    public T4MVC_System_Web_Mvc_ActionResult(string area, string controller, string action, string protocol = null) {
        System.Web.Mvc.T4Extensions.InitMVCT4Result(this, area, controller, action, protocol);
    }

    public override void ExecuteResult(System.Web.Mvc.ControllerContext context) { }

    public string Controller { get; set; }
    public string Action { get; set; }
    public string Protocol { get; set; }
    public System.Web.Routing.RouteValueDictionary RouteValueDictionary { get; set; }
}

[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
internal class T4MVC_System_Web_Mvc_JsonResult : System.Web.Mvc.JsonResult, System.Web.Mvc.IT4MVCActionResult
{
    public T4MVC_System_Web_Mvc_JsonResult(string area, string controller, string action, string protocol = null) {
        System.Web.Mvc.T4Extensions.InitMVCT4Result(this, area, controller, action, protocol);
    }

    public string Controller { get; set; }
    public string Action { get; set; }
    public string Protocol { get; set; }
    public System.Web.Routing.RouteValueDictionary RouteValueDictionary { get; set; }
}

[System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
internal static class T4MVCHelpers
{
    private static string ProcessVirtualPathDefault(string virtualPath)
    {
        return System.Web.VirtualPathUtility.ToAbsolute(virtualPath);
    }
    public static bool IsProduction()
    {
        return System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.IsDebuggingEnabled == false;

    }

    public static System.Func<string, string> ProcessVirtualPath = ProcessVirtualPathDefault;

    public static System.Func<string, string> TimestampString = System.Web.Mvc.T4Extensions.TimestampString;
}

namespace Links
{
    [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
    public static class Scripts
    {
        const string URLPATH = "~/Scripts";

        public static string Url()
        {
            return T4MVCHelpers.ProcessVirtualPath(URLPATH);
        }

        public static string Url(string fileName)
        {
            return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
        }

        public static readonly string _references_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/_references.min.js") ? Url("_references.min.js") : Url("_references.js");
        public static readonly string CommonStrings_de_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/CommonStrings.de.min.js") ? Url("CommonStrings.de.min.js") : Url("CommonStrings.de.js");
        public static readonly string CommonStrings_en_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/CommonStrings.en.min.js") ? Url("CommonStrings.en.min.js") : Url("CommonStrings.en.js");
        public static readonly string CommonStrings_fr_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/CommonStrings.fr.min.js") ? Url("CommonStrings.fr.min.js") : Url("CommonStrings.fr.js");
        public static readonly string CommonStrings_nl_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/CommonStrings.nl.min.js") ? Url("CommonStrings.nl.min.js") : Url("CommonStrings.nl.js");
        public static readonly string EdgeDeviceManagerClient_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/EdgeDeviceManagerClient.min.js") ? Url("EdgeDeviceManagerClient.min.js") : Url("EdgeDeviceManagerClient.js");
        public static readonly string imagesloaded_pkg_min_js = Url("imagesloaded.pkg.min.js");
        public static readonly string jquery_1_12_4_intellisense_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery-1.12.4.intellisense.min.js") ? Url("jquery-1.12.4.intellisense.min.js") : Url("jquery-1.12.4.intellisense.js");
        public static readonly string jquery_1_12_4_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery-1.12.4.min.js") ? Url("jquery-1.12.4.min.js") : Url("jquery-1.12.4.js");
        public static readonly string jquery_1_12_4_min_js = Url("jquery-1.12.4.min.js");
        public static readonly string jquery_1_12_4_min_map = Url("jquery-1.12.4.min.map");
        public static readonly string jquery_ui_1_12_1_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery-ui-1.12.1.min.js") ? Url("jquery-ui-1.12.1.min.js") : Url("jquery-ui-1.12.1.js");
        public static readonly string jquery_ui_1_12_1_min_js = Url("jquery-ui-1.12.1.min.js");
        public static readonly string jquery_qtip_min_js = Url("jquery.qtip.min.js");
        public static readonly string jquery_qtip_min_js_map = Url("jquery.qtip.min.js.map");
        public static readonly string jquery_scrollbar_min_js = Url("jquery.scrollbar.min.js");
        public static readonly string jquery_shadow_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery.shadow.min.js") ? Url("jquery.shadow.min.js") : Url("jquery.shadow.js");
        public static readonly string jquery_unobtrusive_ajax_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery.unobtrusive-ajax.min.js") ? Url("jquery.unobtrusive-ajax.min.js") : Url("jquery.unobtrusive-ajax.js");
        public static readonly string jquery_unobtrusive_ajax_min_js = Url("jquery.unobtrusive-ajax.min.js");
        public static readonly string jquery_validate_vsdoc_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery.validate-vsdoc.min.js") ? Url("jquery.validate-vsdoc.min.js") : Url("jquery.validate-vsdoc.js");
        public static readonly string jquery_validate_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery.validate.min.js") ? Url("jquery.validate.min.js") : Url("jquery.validate.js");
        public static readonly string jquery_validate_min_js = Url("jquery.validate.min.js");
        public static readonly string jquery_validate_unobtrusive_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jquery.validate.unobtrusive.min.js") ? Url("jquery.validate.unobtrusive.min.js") : Url("jquery.validate.unobtrusive.js");
        public static readonly string jquery_validate_unobtrusive_min_js = Url("jquery.validate.unobtrusive.min.js");
        public static readonly string jstree_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/jstree.min.js") ? Url("jstree.min.js") : Url("jstree.js");
        public static readonly string jstree_min_js = Url("jstree.min.js");
        public static readonly string knockout_3_4_2_debug_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/knockout-3.4.2.debug.min.js") ? Url("knockout-3.4.2.debug.min.js") : Url("knockout-3.4.2.debug.js");
        public static readonly string knockout_3_4_2_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/knockout-3.4.2.min.js") ? Url("knockout-3.4.2.min.js") : Url("knockout-3.4.2.js");
        public static readonly string modernizr_2_6_2_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/modernizr-2.6.2.min.js") ? Url("modernizr-2.6.2.min.js") : Url("modernizr-2.6.2.js");
        public static readonly string ZentevikDeviceConnectorController_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/ZentevikDeviceConnectorController.min.js") ? Url("ZentevikDeviceConnectorController.min.js") : Url("ZentevikDeviceConnectorController.js");
        public static readonly string ZentevikDeviceConnectorController_js_map = Url("ZentevikDeviceConnectorController.js.map");
        public static readonly string RecorderWorker_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/RecorderWorker.min.js") ? Url("RecorderWorker.min.js") : Url("RecorderWorker.js");
        public static readonly string RecorderWorker_js_map = Url("RecorderWorker.js.map");
        public static readonly string Strings_de_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/Strings.de.min.js") ? Url("Strings.de.min.js") : Url("Strings.de.js");
        public static readonly string Strings_en_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/Strings.en.min.js") ? Url("Strings.en.min.js") : Url("Strings.en.js");
        public static readonly string Strings_fr_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/Strings.fr.min.js") ? Url("Strings.fr.min.js") : Url("Strings.fr.js");
        public static readonly string Strings_nl_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/Strings.nl.min.js") ? Url("Strings.nl.min.js") : Url("Strings.nl.js");
        public static readonly string toastr_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/toastr.min.js") ? Url("toastr.min.js") : Url("toastr.js");
        public static readonly string toastr_min_js = Url("toastr.min.js");
        public static readonly string WebAccess_TypeScript_js = T4MVCHelpers.IsProduction() && System.Web.Mvc.T4Extensions.FileExists("~/Scripts/WebAccess.TypeScript.min.js") ? Url("WebAccess.TypeScript.min.js") : Url("WebAccess.TypeScript.js");
        public static readonly string WebAccess_TypeScript_js_map = Url("WebAccess.TypeScript.js.map");
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
        public static class typings
        {
            const string URLPATH = "~/Scripts/typings";

            public static string Url()
            {
                return T4MVCHelpers.ProcessVirtualPath(URLPATH);
            }

            public static string Url(string fileName)
            {
                return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
            }
            [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
            public static class jquery
            {
                const string URLPATH = "~/Scripts/typings/jquery";

                public static string Url()
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH);
                }

                public static string Url(string fileName)
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
                }

                public static readonly string jquery_d_ts = Url("jquery.d.ts");
            }
            [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
            public static class jstree
            {
                const string URLPATH = "~/Scripts/typings/jstree";

                public static string Url()
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH);
                }

                public static string Url(string fileName)
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
                }
            }
        }
    }
}
namespace Links
{
    [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
    public static class Content
    {
        const string URLPATH = "~/Content";

        public static string Url()
        {
            return T4MVCHelpers.ProcessVirtualPath(URLPATH);
        }

        public static string Url(string fileName)
        {
            return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
        public static class images
        {
            const string URLPATH = "~/Content/images";

            public static string Url()
            {
                return T4MVCHelpers.ProcessVirtualPath(URLPATH);
            }

            public static string Url(string fileName)
            {
                return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
            }

            [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
            public static class Player
            {
                const string URLPATH = "~/Content/images/Player";

                public static string Url()
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH);
                }

                public static string Url(string fileName)
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
                }

                public static readonly string close_png = Url("close.png");
                public static readonly string ffwd_png = Url("ffwd.png");
                public static readonly string finish_png = Url("finish.png");
                public static readonly string jump_to_begin_png = Url("jump_to_begin.png");
                public static readonly string jump_to_end_png = Url("jump_to_end.png");
                public static readonly string properties_png = Url("properties.png");
                public static readonly string rate_png = Url("rate.png");
                public static readonly string rec_mode_append_png = Url("rec_mode_append.png");
                public static readonly string rec_mode_insert_png = Url("rec_mode_insert.png");
                public static readonly string rec_mode_overwrite_png = Url("rec_mode_overwrite.png");
                public static readonly string rew_png = Url("rew.png");
                public static readonly string save_as_draft_png = Url("save_as_draft.png");
                public static readonly string suspend_png = Url("suspend.png");
                public static readonly string volume_png = Url("volume.png");
            }
            [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
            public static class Toolbar
            {
                const string URLPATH = "~/Content/images/Toolbar";

                public static string Url()
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH);
                }

                public static string Url(string fileName)
                {
                    return T4MVCHelpers.ProcessVirtualPath(URLPATH + "/" + fileName);
                }

                public static readonly string assign_priority_png = Url("assign_priority.png");
                public static readonly string delete_file_png = Url("delete_file.png");
                public static readonly string download_file_png = Url("download_file.png");
                public static readonly string help_png = Url("help.png");
                public static readonly string more_png = Url("more.png");
                public static readonly string notifications_png = Url("notifications.png");
                public static readonly string recall_from_ts_png = Url("recall_from_ts.png");
                public static readonly string record_toolbar_png = Url("record_toolbar.png");
                public static readonly string recovery_png = Url("recovery.png");
                public static readonly string refresh_png = Url("refresh.png");
                public static readonly string remove_priority_png = Url("remove_priority.png");
                public static readonly string search_png = Url("search.png");
                public static readonly string search_close_png = Url("search_close.png");
                public static readonly string send_for_sr_png = Url("send_for_sr.png");
                public static readonly string send_for_ts_png = Url("send_for_ts.png");
                public static readonly string settings_png = Url("settings.png");
                public static readonly string upload_png = Url("upload.png");
            }
        }
    }
}

namespace T4MVC
{
    [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
    public class Dummy
    {
        private Dummy() { }
        public static Dummy Instance = new Dummy();
    }

    [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
    public class CommonController
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
    public class SharedController
    {
        static readonly ViewsClass s_views = new ViewsClass();
        public ViewsClass Views { get { return s_views; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
        public class ViewsClass
        {
            static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();
            public _ViewNamesClass ViewNames { get { return s_ViewNames; } }
            public class _ViewNamesClass
            {
                public readonly string Error = "Error";
            }
            public readonly string Error = "~/Views/Shared/Error.cshtml";
            static readonly _ControlsClass s_Controls = new _ControlsClass();
            public _ControlsClass Controls { get { return s_Controls; } }
            [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0"), System.Diagnostics.DebuggerNonUserCode]
            public partial class _ControlsClass
            {
                public readonly string _ChangeDictationPropertiesForm = "~/Views/Shared/Controls/_ChangeDictationPropertiesForm.cshtml";
                public readonly string _ChangeDictationStateForm = "~/Views/Shared/Controls/_ChangeDictationStateForm.cshtml";
                public readonly string _ColumnHeaders = "~/Views/Shared/Controls/_ColumnHeaders.cshtml";
                public readonly string _FinishSuspendForm = "~/Views/Shared/Controls/_FinishSuspendForm.cshtml";
                public readonly string _FolderPanel = "~/Views/Shared/Controls/_FolderPanel.cshtml";
                public readonly string _LocalServiceMissingForm = "~/Views/Shared/Controls/_LocalServiceMissingForm.cshtml";
                public readonly string _NotificationSettingsForm = "~/Views/Shared/Controls/_NotificationSettingsForm.cshtml";
                public readonly string _Player = "~/Views/Shared/Controls/_Player.cshtml";
                public readonly string _RequestNewDictationFileName = "~/Views/Shared/Controls/_RequestNewDictationFileName.cshtml";
                public readonly string _SearchPanel = "~/Views/Shared/Controls/_SearchPanel.cshtml";
                public readonly string _SRLanguageForm = "~/Views/Shared/Controls/_SRLanguageForm.cshtml";
                public readonly string _Toolbar = "~/Views/Shared/Controls/_Toolbar.cshtml";
                public readonly string _TSNumberOfSpeakersForm = "~/Views/Shared/Controls/_TSNumberOfSpeakersForm.cshtml";
                public readonly string _UploadForm = "~/Views/Shared/Controls/_UploadForm.cshtml";
                public readonly string _WorklistArea = "~/Views/Shared/Controls/_WorklistArea.cshtml";
            }
        }
    }
}
#pragma warning restore 1591
