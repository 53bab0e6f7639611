namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    #line 2 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using CyteTro.WebAccess.Web;
    
    #line default
    #line hidden
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Net.Mime;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Globalization;
    using System.Web.Hosting;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Async;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Newtonsoft.Json;
    using RazorGenerator.Mvc;
    
    #line 1 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
    using CyteTro.Core.Web;
    
    #line default
    #line hidden
    using CyteTro.WebAccess.Web.InfoProvider;
    using CyteTro.WebAccess.Web.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_WorklistArea.cshtml")]
    public class WorklistArea : System.Web.Mvc.WebViewPage<dynamic>
    {
        public WorklistArea()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

 
OF.GetInstance<UserInformationProvider>();

WriteLiteral("\r\n\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 281), Tuple.Create("\"", 305)
            
            #line 17 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
, Tuple.Create(Tuple.Create("", 286), Tuple.Create<System.Object, System.Int32>("WorklistArea", 286), false)
);

WriteLiteral(" class=\"foldersExpanded noSelect\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"emptyDictListContainer hidden\"");

WriteLiteral(" data-bind=\"attr: { \'class\' : \'emptyDictListContainer noSelect \' + (IsDictationList" +
"Empty() ? \'visible\' : \'hidden\') }\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"emptyDictListExplanation\"");

WriteLiteral(">");

            
            #line 19 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
                                                              Write(Strings.NoFilesHaveBeenUploadedYet);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    </div>\r\n    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 619), Tuple.Create("\"", 644)
            
            #line 21 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
, Tuple.Create(Tuple.Create("", 624), Tuple.Create<System.Object, System.Int32>("dictationList", 624), false)
);

WriteLiteral(" data-bind=\"template: { name: \'");

            
            #line 21 "..\..\Views\Shared\Controls\_WorklistArea.cshtml"
                                                    Write("DictationItemTemplate");

            
            #line default
            #line hidden
WriteLiteral("\', foreach: Dictations }\"");

WriteLiteral("></div>\r\n</div>\r\n<div");

WriteLiteral(" id=\"worklistScroll\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"placeholder\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
