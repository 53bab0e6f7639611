#pragma warning disable 1591
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    public partial class SettingsController
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Settings";
        static readonly ActionNamesClass s_actions = new ActionNamesClass();
        static readonly ViewsClass s_views = new ViewsClass();
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public SettingsController() { }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected SettingsController(T4MVC.Dummy d) { }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Settings";
        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public SettingsController Actions { get { return MVC.Settings; } }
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
            public readonly string SaveUserPlayerSettings = "SaveUserPlayerSettings";
            public readonly string SaveUserFCSettings = "SaveUserFCSettings";
            public readonly string RequestNotificationSettingsForm = "RequestNotificationSettingsForm";
            public readonly string SaveNotificationSettings = "SaveNotificationSettings";
        }

        [GeneratedCode("T4MVC", "2.0")]
        [DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string SaveUserPlayerSettings = "SaveUserPlayerSettings";
            public const string SaveUserFCSettings = "SaveUserFCSettings";
            public const string RequestNotificationSettingsForm = "RequestNotificationSettingsForm";
            public const string SaveNotificationSettings = "SaveNotificationSettings";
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
