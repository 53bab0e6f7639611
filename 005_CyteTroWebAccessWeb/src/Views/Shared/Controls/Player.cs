#pragma warning disable 1591

namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    #line 3 "..\..\Views\Shared\Controls\_Player.cshtml"
    using CyteTro.WebAccess.Web.InfoProvider

    #line default
    #line hidden
    ;
    #line 4 "..\..\Views\Shared\Controls\_Player.cshtml"
    using CyteTro.WebAccess.Web.Helpers

    #line default
    #line hidden
    ;
    #line 2 "..\..\Views\Shared\Controls\_Player.cshtml"
    using CyteTro.Service.Web.Common.Types

    #line default
    #line hidden
    ;
    #line 1 "..\..\Views\Shared\Controls\_Player.cshtml"
    using T4MVC

    #line default
    #line hidden
    ;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using CyteTro.WebAccess.Web.Resources;
    using CyteTro.Web.Common.Resources;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_Player.cshtml")]
    public class Player : System.Web.Mvc.WebViewPage<dynamic>
    {
        public Player()
        {
        }
        public override void Execute()
        {

WriteLiteral("\r\n");


            
            #line 7 "..\..\Views\Shared\Controls\_Player.cshtml"
  
    Layout = null;

    bool IsSalesPerson = CyteTro.Core.Web.OF.GetInstance<UserInformationProvider>().Role == UserRole.Salesperson;

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 361), Tuple.Create("\"", 388)
, Tuple.Create(Tuple.Create("", 366), Tuple.Create<System.Object, System.Int32>("PlayerContainer", 366), false)
);

WriteLiteral(" class=\"noSelect\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"playerOuter playerBg\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"playerInner\"");

WriteLiteral(">\r\n        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 498), Tuple.Create("\"", 523)
, Tuple.Create(Tuple.Create("", 503), Tuple.Create<System.Object, System.Int32>("PlayerToolbar", 503), false)
);

WriteLiteral(" class=\"playerBg\"");

WriteLiteral(" ondragstart=\"return false;\"");

WriteLiteral(" ondrop=\"return false;\"");

WriteLiteral(">\r\n            <div");

WriteAttribute("id", Tuple.Create(" id=\"", 611), Tuple.Create("\"", 633)
, Tuple.Create(Tuple.Create("", 616), Tuple.Create<System.Object, System.Int32>("PlayerLeft", 616), false)
);

WriteLiteral(" class=\"headerInfoContainer\"");

WriteLiteral(">\r\n");

WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 685), Tuple.Create("\"", 718)
, Tuple.Create(Tuple.Create("", 690), Tuple.Create<System.Object, System.Int32>("toolbar_finish_button", 690), false)
);

WriteLiteral(" data-bind=\"visible: IsFinishButtonVisible()\"");

WriteLiteral(" class=\"playerIconLeft\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left\"");

WriteLiteral(" data-bind=\"click: Finish, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 21 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                     Write(Strings.Finish);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("style", Tuple.Create(" style=\"", 930), Tuple.Create("\"", 1022)
, Tuple.Create(Tuple.Create("", 938), Tuple.Create("width:30px;height:30px;background-image:url(", 938), true)
, Tuple.Create(Tuple.Create("", 982), Tuple.Create<System.Object, System.Int32>(
#line 21 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.finish_png

#line default
#line hidden
, 982), false)
, Tuple.Create(Tuple.Create("", 1021), Tuple.Create(")", 1021), true)
);

WriteLiteral("></a>\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 1074), Tuple.Create("\"", 1108)
, Tuple.Create(Tuple.Create("", 1079), Tuple.Create<System.Object, System.Int32>("toolbar_suspend_button", 1079), false)
);

WriteLiteral(" data-bind=\"visible: IsSuspendButtonVisible()\"");

WriteLiteral(" class=\"playerIconLeft\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left\"");

WriteLiteral(" data-bind=\"click: Suspend, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 26 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                         Write(Strings.Suspend);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("style", Tuple.Create(" style=\"", 1323), Tuple.Create("\"", 1416)
, Tuple.Create(Tuple.Create("", 1331), Tuple.Create("width:30px;height:30px;background-image:url(", 1331), true)
, Tuple.Create(Tuple.Create("", 1375), Tuple.Create<System.Object, System.Int32>(
#line 26 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.suspend_png

#line default
#line hidden
, 1375), false)
, Tuple.Create(Tuple.Create("", 1415), Tuple.Create(")", 1415), true)
);

WriteLiteral("></a>\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 1468), Tuple.Create("\"", 1506)
, Tuple.Create(Tuple.Create("", 1473), Tuple.Create<System.Object, System.Int32>("toolbar_saveasdraft_button", 1473), false)
);

WriteLiteral(" data-bind=\"visible: IsSaveAsDraftButtonVisible()\"");

WriteLiteral(" class=\"playerIconLeft\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left\"");

WriteLiteral(" data-bind=\"click: Suspend, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 31 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                           Write(Strings.SaveAsDraft);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("style", Tuple.Create(" style=\"", 1729), Tuple.Create("\"", 1883)
, Tuple.Create(Tuple.Create("", 1737), Tuple.Create("width:30px;height:30px;background-image:url(", 1737), true)
, Tuple.Create(Tuple.Create("", 1781), Tuple.Create<System.Object, System.Int32>(
#line 31 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.save_as_draft_png

#line default
#line hidden
, 1781), false)
, Tuple.Create(Tuple.Create("", 1827), Tuple.Create(");background-repeat:no-repeat;background-position:center", 1827), true)
);

WriteLiteral("></a>\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 1935), Tuple.Create("\"", 1967)
, Tuple.Create(Tuple.Create("", 1940), Tuple.Create<System.Object, System.Int32>("toolbar_close_button", 1940), false)
);

WriteLiteral(" class=\"playerIconLeft\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left\"");

WriteLiteral(" data-bind=\"click: ClosePlayer, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 36 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                          Write(CommonStrings.Close);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("style", Tuple.Create(" style=\"", 2146), Tuple.Create("\"", 2237)
, Tuple.Create(Tuple.Create("", 2154), Tuple.Create("width:30px;height:30px;background-image:url(", 2154), true)
, Tuple.Create(Tuple.Create("", 2198), Tuple.Create<System.Object, System.Int32>(
#line 36 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.close_png

#line default
#line hidden
, 2198), false)
, Tuple.Create(Tuple.Create("", 2236), Tuple.Create(")", 2236), true)
);

WriteLiteral("></a>\r\n                </div>\r\n");

WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2289), Tuple.Create("\"", 2326)
, Tuple.Create(Tuple.Create("", 2294), Tuple.Create<System.Object, System.Int32>("toolbar_properties_button", 2294), false)
);

WriteLiteral(" data-bind=\"visible: IsDictationPropertiesVisible()\"");

WriteLiteral(" class=\"playerIconLeft\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left\"");

WriteLiteral(" data-bind=\"click: DictationProperties, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 41 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                Write(Strings.More_DictationProperties);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("style", Tuple.Create(" style=\"", 2576), Tuple.Create("\"", 2672)
, Tuple.Create(Tuple.Create("", 2584), Tuple.Create("width:30px;height:30px;background-image:url(", 2584), true)
, Tuple.Create(Tuple.Create("", 2628), Tuple.Create<System.Object, System.Int32>(
#line 41 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.properties_png

#line default
#line hidden
, 2628), false)
, Tuple.Create(Tuple.Create("", 2671), Tuple.Create(")", 2671), true)
);

WriteLiteral("></a>\r\n                </div>\r\n            </div>\r\n\r\n            <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2742), Tuple.Create("\"", 2766)
, Tuple.Create(Tuple.Create("", 2747), Tuple.Create<System.Object, System.Int32>("PlayerCenter", 2747), false)
);

WriteLiteral(" class=\"headerInfoContainer\"");

WriteLiteral(">\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2818), Tuple.Create("\"", 2838)
, Tuple.Create(Tuple.Create("", 2823), Tuple.Create<System.Object, System.Int32>("Negative", 2823), false)
);

WriteLiteral(" data-bind=\"visible: (isNegative() && !IsRecording())\"");

WriteLiteral(">-</div>\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2923), Tuple.Create("\"", 2949)
, Tuple.Create(Tuple.Create("", 2928), Tuple.Create<System.Object, System.Int32>("PlayerPosition", 2928), false)
);

WriteLiteral(" data-bind=\"text: Position(), click: ToogleRemaining\"");

WriteLiteral(" class=\"time\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"playerControls\"");

WriteLiteral(">\r\n                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 3095), Tuple.Create("\"", 3124)
, Tuple.Create(Tuple.Create("", 3100), Tuple.Create<System.Object, System.Int32>("RecordPauseButton", 3100), false)
);

WriteLiteral(" data-bind=\"click: RecordPause, clickBubble: false, css: RecordButtonClass, attr: { 'data-tooltip': GetRecordTooltip() }, visible: IsRecorderReady()\"");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" style=\"top: 6px;\"");

WriteLiteral("></div>\r\n                    <img");

WriteAttribute("id", Tuple.Create(" id=\"", 3363), Tuple.Create("\"", 3398)
, Tuple.Create(Tuple.Create("", 3368), Tuple.Create<System.Object, System.Int32>("PlayerSeekToBeginButton", 3368), false)
);

WriteLiteral(" data-bind=\"click: SeekToBegin, clickBubble: false\"");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 55 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                                                   Write(Strings.SeekToBegin);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("src", Tuple.Create(" src=\"", 3526), Tuple.Create("\"", 3578)
, Tuple.Create(Tuple.Create("", 3532), Tuple.Create<System.Object, System.Int32>(
#line 55 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.jump_to_begin_png

#line default
#line hidden
, 3532), false)
);

WriteLiteral(" />\r\n                    <img");

WriteAttribute("id", Tuple.Create(" id=\"", 3608), Tuple.Create("\"", 3638)
, Tuple.Create(Tuple.Create("", 3613), Tuple.Create<System.Object, System.Int32>("PlayerRewindButton", 3613), false)
);

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 56 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                      Write(Strings.Rewind);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("src", Tuple.Create(" src=\"", 3710), Tuple.Create("\"", 3752)
, Tuple.Create(Tuple.Create("", 3716), Tuple.Create<System.Object, System.Int32>(
#line 56 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.rew_png

#line default
#line hidden
, 3716), false)
);

WriteLiteral(" />\r\n                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 3782), Tuple.Create("\"", 3815)
, Tuple.Create(Tuple.Create("", 3787), Tuple.Create<System.Object, System.Int32>("PlayerPlayPauseButton", 3787), false)
);

WriteLiteral(" data-bind=\"click: PlayPause, clickBubble: false, css: ButtonClass, attr: { 'data-tooltip': GetTooltip() }\"");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral("></div>\r\n                    <img");

WriteAttribute("id", Tuple.Create(" id=\"", 3994), Tuple.Create("\"", 4022)
, Tuple.Create(Tuple.Create("", 3999), Tuple.Create<System.Object, System.Int32>("PlayerFfwdButton", 3999), false)
);

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 58 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                      Write(Strings.Ffwd);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("src", Tuple.Create(" src=\"", 4092), Tuple.Create("\"", 4135)
, Tuple.Create(Tuple.Create("", 4098), Tuple.Create<System.Object, System.Int32>(
#line 58 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.ffwd_png

#line default
#line hidden
, 4098), false)
);

WriteLiteral(" />\r\n                    <img");

WriteAttribute("id", Tuple.Create(" id=\"", 4165), Tuple.Create("\"", 4198)
, Tuple.Create(Tuple.Create("", 4170), Tuple.Create<System.Object, System.Int32>("PlayerSeekToEndButton", 4170), false)
);

WriteLiteral(" data-bind=\"click: SeekToEnd, clickBubble: false\"");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 59 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                                                 Write(Strings.SeekToEnd);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("src", Tuple.Create(" src=\"", 4322), Tuple.Create("\"", 4372)
, Tuple.Create(Tuple.Create("", 4328), Tuple.Create<System.Object, System.Int32>(
#line 59 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.jump_to_end_png

#line default
#line hidden
, 4328), false)
);

WriteLiteral(" />\r\n                </div>\r\n                ");

WriteLiteral("\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 4526), Tuple.Create("\"", 4553)
, Tuple.Create(Tuple.Create("", 4531), Tuple.Create<System.Object, System.Int32>("PlayerRemaining", 4531), false)
);

WriteLiteral(" data-bind=\"text: Dictation().SoundLength()\"");

WriteLiteral(" class=\"time\"");

WriteLiteral("></div>\r\n            </div>\r\n\r\n            <div");

WriteAttribute("id", Tuple.Create(" id=\"", 4658), Tuple.Create("\"", 4681)
, Tuple.Create(Tuple.Create("", 4663), Tuple.Create<System.Object, System.Int32>("PlayerRight", 4663), false)
);

WriteLiteral(" class=\"headerInfoContainer\"");

WriteLiteral(">\r\n");

            
            #line 65 "..\..\Views\Shared\Controls\_Player.cshtml"
                 if (!IsSalesPerson)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 4789), Tuple.Create("\"", 4828)
, Tuple.Create(Tuple.Create("", 4794), Tuple.Create<System.Object, System.Int32>("toolbar_playbackrate_button", 4794), false)
);

WriteLiteral(">\r\n                        <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton right\"");

WriteLiteral(" data-bind=\"click: PlaybackRateSubmenu, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 68 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                       Write(Strings.Rate);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 5025), Tuple.Create("\"", 5068)
, Tuple.Create(Tuple.Create("", 5031), Tuple.Create<System.Object, System.Int32>(
#line 69 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.rate_png

#line default
#line hidden
, 5031), false)
);

WriteLiteral(" />\r\n                        </a>\r\n                    </div>\r\n");

            
            #line 72 "..\..\Views\Shared\Controls\_Player.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 5171), Tuple.Create("\"", 5209)
, Tuple.Create(Tuple.Create("", 5176), Tuple.Create<System.Object, System.Int32>("toolbar_record_mode_button", 5176), false)
);

WriteLiteral(" data-bind=\"visible: IsRecorderReady() && !IsRecording()\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-bind=\"click: RecordModeShow, clickBubble: false, visible: RecordMode() == 0" +
"\"");

WriteAttribute("style", Tuple.Create(" style=\"", 5414), Tuple.Create("\"", 5538)
, Tuple.Create(Tuple.Create("", 5422), Tuple.Create("background:", 5422), true)
, Tuple.Create(Tuple.Create(" ", 5433), Tuple.Create("url(", 5434), true)
, Tuple.Create(Tuple.Create("", 5438), Tuple.Create<System.Object, System.Int32>(
#line 75 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.rec_mode_overwrite_png

#line default
#line hidden
, 5438), false)
, Tuple.Create(Tuple.Create("", 5489), Tuple.Create(")", 5489), true)
, Tuple.Create(Tuple.Create(" ", 5490), Tuple.Create("no-repeat", 5491), true)
, Tuple.Create(Tuple.Create(" ", 5500), Tuple.Create("center", 5501), true)
, Tuple.Create(Tuple.Create(" ", 5507), Tuple.Create("center;width:55px;height:45px;", 5508), true)
);

WriteLiteral(" data-tooltip=\"");

            
            #line 75 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                                                                                                                                                     Write(Strings.Overwrite);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-bind=\"click: RecordModeShow, clickBubble: false, visible: RecordMode() == 1" +
"\"");

WriteAttribute("style", Tuple.Create(" style=\"", 5728), Tuple.Create("\"", 5849)
, Tuple.Create(Tuple.Create("", 5736), Tuple.Create("background:", 5736), true)
, Tuple.Create(Tuple.Create(" ", 5747), Tuple.Create("url(", 5748), true)
, Tuple.Create(Tuple.Create("", 5752), Tuple.Create<System.Object, System.Int32>(
#line 76 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.rec_mode_insert_png

#line default
#line hidden
, 5752), false)
, Tuple.Create(Tuple.Create("", 5800), Tuple.Create(")", 5800), true)
, Tuple.Create(Tuple.Create(" ", 5801), Tuple.Create("no-repeat", 5802), true)
, Tuple.Create(Tuple.Create(" ", 5811), Tuple.Create("center", 5812), true)
, Tuple.Create(Tuple.Create(" ", 5818), Tuple.Create("center;width:55px;height:45px;", 5819), true)
);

WriteLiteral(" data-tooltip=\"");

            
            #line 76 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                                                                                                                                                  Write(Strings.Insert);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"largeToolbarButton playerIcon\"");

WriteLiteral(" data-bind=\"click: RecordModeShow, clickBubble: false, visible: RecordMode() == 2" +
"\"");

WriteAttribute("style", Tuple.Create(" style=\"", 6036), Tuple.Create("\"", 6157)
, Tuple.Create(Tuple.Create("", 6044), Tuple.Create("background:", 6044), true)
, Tuple.Create(Tuple.Create(" ", 6055), Tuple.Create("url(", 6056), true)
, Tuple.Create(Tuple.Create("", 6060), Tuple.Create<System.Object, System.Int32>(
#line 77 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.rec_mode_append_png

#line default
#line hidden
, 6060), false)
, Tuple.Create(Tuple.Create("", 6108), Tuple.Create(")", 6108), true)
, Tuple.Create(Tuple.Create(" ", 6109), Tuple.Create("no-repeat", 6110), true)
, Tuple.Create(Tuple.Create(" ", 6119), Tuple.Create("center", 6120), true)
, Tuple.Create(Tuple.Create(" ", 6126), Tuple.Create("center;width:55px;height:45px;", 6127), true)
);

WriteLiteral(" data-tooltip=\"");

            
            #line 77 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                                                                                                                                               Write(Strings.Append);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n                </div>\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 6244), Tuple.Create("\"", 6277)
, Tuple.Create(Tuple.Create("", 6249), Tuple.Create<System.Object, System.Int32>("toolbar_volume_button", 6249), false)
);

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton right\"");

WriteLiteral(" data-bind=\"click: VolumeSubmenu, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 80 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                      Write(Strings.Volume);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 6462), Tuple.Create("\"", 6507)
, Tuple.Create(Tuple.Create("", 6468), Tuple.Create<System.Object, System.Int32>(
#line 81 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Player.volume_png

#line default
#line hidden
, 6468), false)
);

WriteLiteral(" />\r\n                    </a>\r\n                </div>\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 6583), Tuple.Create("\"", 6618)
, Tuple.Create(Tuple.Create("", 6588), Tuple.Create<System.Object, System.Int32>("toolbar_settings_button", 6588), false)
);

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton right\"");

WriteLiteral(" data-bind=\"click: PlaybackSettingsSubmenu, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 85 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                    Write(Strings.Settings);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 6815), Tuple.Create("\"", 6863)
, Tuple.Create(Tuple.Create("", 6821), Tuple.Create<System.Object, System.Int32>(
#line 86 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Toolbar.settings_png

#line default
#line hidden
, 6821), false)
);

WriteLiteral(" />\r\n                    </a>\r\n                </div>\r\n");

WriteLiteral("\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 6941), Tuple.Create("\"", 6972)
, Tuple.Create(Tuple.Create("", 6946), Tuple.Create<System.Object, System.Int32>("toolbar_help_button", 6946), false)
);

WriteLiteral(">\r\n                    <a");

WriteLiteral(" data-bind=\"attr: { href: PlayerHelpUrl }\"");

WriteAttribute("target", Tuple.Create(" target=\"", 7053), Tuple.Create("\"", 7068)
, Tuple.Create(Tuple.Create("", 7062), Tuple.Create<System.Object, System.Int32>("_blank", 7062), false)
);

WriteLiteral(" class=\"largeToolbarButton right\"");

WriteLiteral(" data-bind=\"clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");

            
            #line 90 "..\..\Views\Shared\Controls\_Player.cshtml"
                                                                                                                                                                                      Write(CommonStrings.Help);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 7186), Tuple.Create("\"", 7230)
, Tuple.Create(Tuple.Create("", 7192), Tuple.Create<System.Object, System.Int32>(
#line 91 "..\..\Views\Shared\Controls\_Player.cshtml"
Links.Content.images.Toolbar.help_png

#line default
#line hidden
, 7192), false)
);

WriteLiteral(" />\r\n                    </a>\r\n                </div>\r\n            </div>\r\n        " +
"</div>\r\n\r\n");

            
            #line 97 "..\..\Views\Shared\Controls\_Player.cshtml"
 if (CyteTro.Web.Common.Helpers.BrowserHelper.IsIE11)
{

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteAttribute("id", Tuple.Create(" id=\"", 7387), Tuple.Create("\"", 7422)
, Tuple.Create(Tuple.Create("", 7392), Tuple.Create<System.Object, System.Int32>("PlayerProgressContainer", 7392), false)
);

WriteLiteral(" class=\"playerProgressContainer\"");

WriteLiteral(">\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 7478), Tuple.Create("\"", 7504)
, Tuple.Create(Tuple.Create("", 7483), Tuple.Create<System.Object, System.Int32>("PlayerProgress", 7483), false)
);

WriteLiteral(" data-bind=\"click: function(data, event) { SeekEvent(data, event) }, clickBubble: fa" +
"lse\"");

WriteLiteral(">\r\n                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 7620), Tuple.Create("\"", 7644)
, Tuple.Create(Tuple.Create("", 7625), Tuple.Create<System.Object, System.Int32>("PlayerBuffer", 7625), false)
);

WriteLiteral(" data-bind=\"style: { width: BufferedWidth() }\"");

WriteLiteral(">\r\n                        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 7722), Tuple.Create("\"", 7746)
, Tuple.Create(Tuple.Create("", 7727), Tuple.Create<System.Object, System.Int32>("PlayerPlayed", 7727), false)
);

WriteLiteral(" data-bind=\"style: { width: PositionMark() }, visible: PlayerPlayedVisible\"");

WriteLiteral("></div>\r\n                    </div>\r\n                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 7883), Tuple.Create("\"", 7913)
, Tuple.Create(Tuple.Create("", 7888), Tuple.Create<System.Object, System.Int32>("PlayerPositionMark", 7888), false)
);

WriteLiteral(" data-bind=\"style: { left: PositionMark() }\"");

WriteLiteral(" style=\"margin-top: -10px !important;\"");

WriteLiteral("></div>\r\n                </div>\r\n            </div>\r\n");

            
            #line 103 "..\..\Views\Shared\Controls\_Player.cshtml"
}
else
{

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteAttribute("id", Tuple.Create(" id=\"", 8101), Tuple.Create("\"", 8136)
, Tuple.Create(Tuple.Create("", 8106), Tuple.Create<System.Object, System.Int32>("PlayerProgressContainer", 8106), false)
);

WriteLiteral(" class=\"playerProgressContainer\"");

WriteLiteral(" style=\"top: 41px\"");

WriteLiteral(" data-bind=\"click: function(data, event) { SeekEvent(data, event) }, clickBubble: fa" +
"lse\"");

WriteLiteral(">\r\n                <canvas");

WriteAttribute("id", Tuple.Create(" id=\"", 8301), Tuple.Create("\"", 8326)
, Tuple.Create(Tuple.Create("", 8306), Tuple.Create<System.Object, System.Int32>("PlayerBuffers", 8306), false)
);

WriteLiteral(" width=\"960\"");

WriteLiteral(" height=\"5\"");

WriteLiteral("></canvas>\r\n                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 8382), Tuple.Create("\"", 8412)
, Tuple.Create(Tuple.Create("", 8387), Tuple.Create<System.Object, System.Int32>("PlayerPositionMark", 8387), false)
);

WriteLiteral(" data-bind=\"style: { left: PositionMark() }\"");

WriteLiteral("></div>\r\n            </div>            \r\n");

            
            #line 108 "..\..\Views\Shared\Controls\_Player.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
