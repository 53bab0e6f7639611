namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.IO;
    using CyteTro.Core.Web;
    using CyteTro.WebAccess.Web.InfoProvider;
    using CyteTro.WebAccess.Web.Resources;
    using Strings = CyteTro.WebAccess.Web.Resources.Strings;
    using CyteTro.WebAccess.Web;
    using CyteTro.Web.Common.Helpers;
    using CyteTro.WebAccess.Web.Helpers;
    
    #line 79 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
    
    #line default
    #line hidden
    
    #line 106 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
    using CyteTro.Service.Web.Common.Types;
    
    #line default
    #line hidden
    using RazorGenerator.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_Toolbar.cshtml")]
    public class Toolbar : System.Web.Mvc.WebViewPage<dynamic>
    {

#line 72 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    private HtmlString getStyle(string style)
    {
        return new HtmlString(string.IsNullOrWhiteSpace(style) ? "" : "style=\"" + style + "\"");
    }
    
    public HelperResult ToolbarButtonInner(string click, string visible, string tooltip, string image, string className = "left")
{
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "    <a");

WriteLiteralTo(__razor_helper_writer, " href=\"#\"");

WriteAttributeTo(__razor_helper_writer, "class", Tuple.Create(" class=\"", 884), Tuple.Create("\"", 921)
, Tuple.Create(Tuple.Create("", 892), Tuple.Create("largeToolbarButton", 892), true)
, Tuple.Create(Tuple.Create(" ", 910), Tuple.Create(className, 911), false)
);

WriteLiteralTo(__razor_helper_writer, " data-bind=\"click: ");

            
            #line 76 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
WriteTo(__razor_helper_writer, click);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, ", clickBubble: false, visible: ");

            
            #line 76 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                        WriteTo(__razor_helper_writer, visible);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, " data-tooltip=\"");

            
            #line 76 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                                                              WriteTo(__razor_helper_writer, tooltip);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">\r\n        <img");

WriteAttributeTo(__razor_helper_writer, "src", Tuple.Create(" src=\"", 1026), Tuple.Create("\"", 1038)
, Tuple.Create(Tuple.Create("", 1032), Tuple.Create<System.Object, System.Int32>(image, 1032), false)
);

WriteLiteralTo(__razor_helper_writer, " />\r\n    </a>\r\n");

});
}
    
    
#line 82 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public HelperResult ToolbarButton(
        string id,
        string click,
        string visible,
        string tooltip,
        string image,
        string style = "",
        string className = "left",
        string attrs = "",
        string elems = "")
    {
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "    <div");

WriteAttributeTo(__razor_helper_writer, "id", Tuple.Create(" id=\"", 1248), Tuple.Create("\"", 1256)
, Tuple.Create(Tuple.Create("", 1253), Tuple.Create<System.Object, System.Int32>(id, 1253), false)
);

WriteLiteralTo(__razor_helper_writer, " ");

            
            #line 93 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
WriteTo(__razor_helper_writer, getStyle(style));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, " ");

            
            #line 93 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                        WriteTo(__razor_helper_writer, Html.Raw(attrs));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, ">\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

            
            #line 94 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   WriteTo(__razor_helper_writer, ToolbarButtonInner(click, visible, tooltip, image, className));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

            
            #line 95 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   WriteTo(__razor_helper_writer, Html.Raw(elems));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n    </div>\r\n");

});
}
    
    
#line 98 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public HelperResult ToolbarButtonHidden(
        string id,
        string click,
        string visible,
        string tooltip,
        string image,
        string style = "",
        string className = "left")
    {
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "    <div");

WriteAttributeTo(__razor_helper_writer, "id", Tuple.Create(" id=\"", 1568), Tuple.Create("\"", 1576)
, Tuple.Create(Tuple.Create("", 1573), Tuple.Create<System.Object, System.Int32>(id, 1573), false)
);

WriteLiteralTo(__razor_helper_writer, " class=\"toggleToolbarButton\"");

WriteLiteralTo(__razor_helper_writer, " ");

            
            #line 110 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
WriteTo(__razor_helper_writer, getStyle(style));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, ">\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

            
            #line 111 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   WriteTo(__razor_helper_writer, ToolbarButtonInner(click, visible, tooltip, image, className));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n    </div>\r\n");

});
}
    
    
#line 114 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public HelperResult ToolbarToggleButtonHidden(
        string id,
        string click1,
        string visible1,
        string tooltip1,
        string image1,
        string click2,
        string visible2,
        string tooltip2,
        string image2,
        string style = "")
    {
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "    <div");

WriteAttributeTo(__razor_helper_writer, "id", Tuple.Create(" id=\"", 1920), Tuple.Create("\"", 1928)
, Tuple.Create(Tuple.Create("", 1925), Tuple.Create<System.Object, System.Int32>(id, 1925), false)
);

WriteLiteralTo(__razor_helper_writer, " class=\"toggleToolbarButton\"");

WriteLiteralTo(__razor_helper_writer, " ");

            
            #line 133 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
WriteTo(__razor_helper_writer, getStyle(style));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, ">\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

            
            #line 134 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   WriteTo(__razor_helper_writer, ToolbarButtonInner(click1, visible1, tooltip1, image1, className: "left"));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

            
            #line 135 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   WriteTo(__razor_helper_writer, ToolbarButtonInner(click2, visible2, tooltip2, image2, className: "left"));

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n    </div>\r\n");

});
}
    
    
#line 138 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public HelperResult BeginSubmenu(string id)
    {
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "    ");

WriteLiteralTo(__razor_helper_writer, "<div id=\"");

        
        #line 140 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
WriteTo(__razor_helper_writer, id);

        
        #line default
        #line hidden
WriteLiteralTo(__razor_helper_writer, "\" class=\"submenu\">\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

WriteLiteralTo(__razor_helper_writer, "<div class=\"submenuSpike\"></div>\r\n");

WriteLiteralTo(__razor_helper_writer, "        ");

WriteLiteralTo(__razor_helper_writer, "<div class=\"submenuContent\">\r\n");

});
}
    
    
#line 144 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public HelperResult EndSubmenu()
    {
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "</div>\r\n");

WriteLiteralTo(__razor_helper_writer, "</div>\r\n");

});
}
    
    
#line 148 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public HelperResult SubmenuItem(string text, string click, string visible = "true")
    {
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
        
    #line default
    #line hidden
WriteLiteralTo(__razor_helper_writer, "    <div");

WriteLiteralTo(__razor_helper_writer, " class=\"submenuItem noSelect\"");

WriteLiteralTo(__razor_helper_writer, " data-bind=\"click: ");

            
            #line 150 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                    WriteTo(__razor_helper_writer, click);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, ", clickBubble: false, visible: ");

            
            #line 150 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                                               WriteTo(__razor_helper_writer, visible);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">");

            
            #line 150 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                                                                            WriteTo(__razor_helper_writer, text);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "</div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    <div");

WriteLiteralTo(__razor_helper_writer, " class=\"submenuItem hiddenBold\"");

WriteLiteralTo(__razor_helper_writer, ">");

            
            #line 151 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                                 WriteTo(__razor_helper_writer, text);

            
            #line default
            #line hidden
WriteLiteralTo(__razor_helper_writer, "</div>\r\n");

});
}
    
    
#line 154 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
 
    public override void Execute()
    {
WriteLiteral("\r\n");

        
        
        #line default
        #line hidden
        
        #line 156 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
        UserInformationProvider uip = OF.GetInstance<UserInformationProvider>();
        var DevModeEnabled = uip.DevMode;
        var className = "right toolbarButton";
        var disableHidden = uip.Role == UserRole.Speaker;

        var dictationHelper = OF.GetInstance<DictationHelper>();
        

        
        #line default
        #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 2595), Tuple.Create("\"", 2645)
, Tuple.Create(Tuple.Create("", 2600), Tuple.Create<System.Object, System.Int32>("sticky_navigation_wrapper", 2600), false)
);

WriteLiteral(">\r\n    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2657), Tuple.Create("\"", 2700)
, Tuple.Create(Tuple.Create("", 2662), Tuple.Create<System.Object, System.Int32>("sticky_navigation", 2662), false)
);

WriteLiteral(">\r\n        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2716), Tuple.Create("\"", 2765)
, Tuple.Create(Tuple.Create("", 2721), Tuple.Create<System.Object, System.Int32>("sticky_navigation_cutter", 2721), false)
);

WriteLiteral(">\r\n            <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2785), Tuple.Create("\"", 2828)
, Tuple.Create(Tuple.Create("", 2790), Tuple.Create<System.Object, System.Int32>("ToolbarContainer", 2790), false)
);

WriteLiteral(" class=\"needFade noSelect\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 191 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
Write(Html.Partial(MVC.Shared.Views.Controls._SearchPanel));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"content-wrapper\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"toolbar_left\"");

WriteLiteral(" class=\"headerInfoContainer\"");

WriteLiteral(">\r\n                        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 3077), Tuple.Create("\"", 3112)
, Tuple.Create(Tuple.Create("", 3082), Tuple.Create<System.Object, System.Int32>("toolbar_openplayer_button", 3082), false)
);

WriteLiteral(" class=\"toggleToolbarButton\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left openPlayerBackground\"");

WriteLiteral(" data-bind=\"click: OpenPlayerSubmenu, clickBubble: false, visible: OpenInPlayerEnabled" +
"\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 199 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                                                                                               Write(Strings.OpenDictationInPlayer);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                                <div");

WriteLiteral(" data-bind=\"attr: { \'class\': ButtonClass }\"");

WriteLiteral(">\r\n                                    <div");

WriteLiteral(" class=\"bufferingIndicatorToolbar\"");

WriteLiteral("></div>\r\n                                </div>\r\n                            </a>\r\n    " +
"                    </div>\r\n");

WriteLiteral("                        ");

            
            #line 209 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(BeginSubmenu("PlayerSubmenu"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 210 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.Preview, "Preview"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 211 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.OpenInPlayer, "OpenPlayer", "OpenPlayerEnabled"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 212 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(EndSubmenu());

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("                        ");

            
            #line 214 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButtonHidden("toolbar_download_button", click: "Download", visible: "DownloadEnabled", tooltip: global::CyteTro.Web.Common.Resources.CommonStrings.Download, image: Links.Content.images.Toolbar.download_file_png, style: "margin-top: 4px", className: "left"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("                        ");

            
            #line 216 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(BeginSubmenu("downloadPanelSubmenu"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 217 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.DownloadAttachment, "DownloadAttachment"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 218 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.More_DownloadDictation, "DownloadDictationZip"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 219 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(EndSubmenu());

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("                        ");

            
            #line 221 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarToggleButtonHidden("toolbar_prioritize_button",
           click1: "AssignPriority", visible1: "AssignPriorityEnabled",
           tooltip1: Strings.AssignPriority,
           image1: Links.Content.images.Toolbar.assign_priority_png,
           click2: "RemovePriority", visible2: "RemovePriorityEnabled",
           tooltip2: Strings.RemovePriority,
           image2: Links.Content.images.Toolbar.remove_priority_png));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n");

WriteLiteral("                        ");

            
            #line 229 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButtonHidden("toolbar_sendforts_button",
                                    click: "SendForTS", visible: "SendForTSEnabled",
                                    tooltip: Strings.SendToTS,
                                    image: Links.Content.images.Toolbar.send_for_ts_png));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 232 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButtonHidden("toolbar_sendforsr_button",
                                    click: "SendForSR", visible: "SendForSREnabled",
                                    tooltip: Strings.SendToSR,
                                    image: Links.Content.images.Toolbar.send_for_sr_png));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 235 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButtonHidden("toolbar_recallfromslservice_button",
                                    click: "RecallFromSpeechService", visible: "RecallFromSpeechServiceEnabled",
                                    tooltip: Strings.RecallFromTS,
                                    image: Links.Content.images.Toolbar.recall_from_ts_png));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("                        ");

            
            #line 240 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButtonHidden("toolbar_delete_button",
           click: "DeleteEnabled() ? Delete : null", visible: "DeleteEnabled",
           tooltip: Strings.Delete,
           image: Links.Content.images.Toolbar.delete_file_png, className: "left"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 243 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButtonHidden("toolbar_more_button", click: "More", visible: "MoreEnabled",
           tooltip: Strings.MoreOptions,
           image: Links.Content.images.Toolbar.more_png, className: "left"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("                        ");

            
            #line 246 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(BeginSubmenu("moreSubmenu"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 247 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.More_DictationProperties, "DictationProperties"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 248 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.More_ChangeState, "ChangeState", "ChangeStateEnabled"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 249 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(SubmenuItem(Strings.More_SendToArchive, "SendToArchive", "SendToArchiveEnabled"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 250 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(EndSubmenu());

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 252 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
             if (DevModeEnabled)
            {

            
            #line default
            #line hidden
WriteLiteral("                            <div");

WriteLiteral(" data-bind=\"text: DebugAutoRefreshTimer\"");

WriteLiteral(" style=\"font-size: 20px; margin-top: 15px\"");

WriteLiteral("></div>\r\n");

WriteLiteral("                            <div");

WriteLiteral(" data-bind=\"click: ToggleAutoRefresh, text: AutoRefreshEnabled() ? \'(on)\' : \'(off)\'\"" +
"");

WriteLiteral(" style=\"font-size: 16px; margin-left: 5px; margin-top: 17px\"");

WriteLiteral("></div>\r\n");

            
            #line 255 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n\r\n                    <div");

WriteLiteral(" id=\"toolbar_right\"");

WriteLiteral(" class=\"headerInfoContainer\"");

WriteLiteral(">\r\n");

            
            #line 259 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                         if (!BrowserHelper.IsIE11)
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <div");

WriteAttribute("id", Tuple.Create(" id=", 6674), Tuple.Create("", 6706)
, Tuple.Create(Tuple.Create("", 6678), Tuple.Create<System.Object, System.Int32>("toolbar_recorder_button", 6678), false)
);

WriteLiteral(" ");

            
            #line 260 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                                                          Write(getStyle(disableHidden ? "" : "display: none"));

            
            #line default
            #line hidden
WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 261 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
           Write(ToolbarButtonInner("RecordNewDictation", "!Recovery() && RecorderAvailable()", Strings.StartNewRecording,
                        Links.Content.images.Toolbar.record_toolbar_png, className));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                                ");

            
            #line 263 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
           Write(ToolbarButtonInner("RecoveryDictation", "Recovery() && RecorderAvailable()", Strings.DictationRecovery,
                        Links.Content.images.Toolbar.recovery_png, className));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n");

            
            #line 265 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 266 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButton("toolbar_upload_button",
                                            click: "Upload",
                                            visible: "true",
                                            tooltip: Strings.UploadTitle,
                                            image: Links.Content.images.Toolbar.upload_png,
                                            style: "padding-top: 4px", className: className));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 272 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButton("toolbar_refresh_button",
                                            click: "Refresh",
                                            visible: "true",
                                            tooltip: global::CyteTro.Web.Common.Resources.CommonStrings.Refresh,
                                            image: Links.Content.images.Toolbar.refresh_png,
                                            style: "padding-top: 1px", className: className));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 278 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButton("toolbar_reminder_button",
                                                click: "ReminderManager.I().Click",
                                                visible: "true",
                                                tooltip: Strings.NotificationSettingsForm_Title,
                                                image: Links.Content.images.Toolbar.notifications_png,
                                                style: "position: relative",
                                                className: className,
                                                elems: "<span id='reminderBadge' data-bind='html: ReminderManager.I().Unread'></span>" +
                                                        "<div id='toast-container'><span id='toast-placeholder'></span></div>"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        ");

WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 288 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
   Write(ToolbarButton("toolbar_help_button", click: "Help", visible: "true",
                                            tooltip: global::CyteTro.Web.Common.Resources.CommonStrings.Help,
                                            image: Links.Content.images.Toolbar.help_png, className: className));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"c\"");

WriteLiteral("></div>\r\n                </div>\r\n            </div>\r\n\r\n");

WriteLiteral("            ");

            
            #line 296 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
       Write(Html.Partial(MVC.Shared.Views.Controls._FolderPanel));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 297 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
       Write(Html.Partial(MVC.Shared.Views.Controls._ColumnHeaders));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 299 "..\..\Views\Shared\Controls\_Toolbar.cshtml"
        Html.RenderPartial(MVC.Shared.Views.Controls._Player);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        </div>\r\n\r\n        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 8598), Tuple.Create("\"", 8638)
, Tuple.Create(Tuple.Create("", 8603), Tuple.Create<System.Object, System.Int32>("sticky_overlay", 8603), false)
);

WriteLiteral("></div>\r\n    </div>\r\n</div>\r\n");

    }
}
}
#pragma warning restore 1591
