namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    #line 2 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using CyteTro.WebAccess.Web;
    
    #line default
    #line hidden
    using System.Collections.Generic;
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
    
    #line 1 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
    using CyteTro.WebAccess.Web.Models;
    
    #line default
    #line hidden
    using CyteTro.WebAccess.Web.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_TSNumberOfSpeakersForm.cshtml")]
    public class TSNumberOfSpeakersForm : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<NumberOfSpeakersItem>>
    {
        public TSNumberOfSpeakersForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("<p");

WriteLiteral(" class=\"uploadFormText noSelect\"");

WriteLiteral(">\r\n");

WriteLiteral("\t");

            
            #line 15 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
Write(Strings.NumberOfSpeakers_WillBeSentToTS);

            
            #line default
            #line hidden
WriteLiteral("\r\n</p>\r\n<p");

WriteLiteral(" class=\"uploadFormText noSelect\"");

WriteLiteral(" style=\"margin-bottom: 15px\"");

WriteLiteral(">\r\n");

WriteLiteral("\t");

            
            #line 18 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
Write(Strings.NumberOfSpeakers_Specify);

            
            #line default
            #line hidden
WriteLiteral("\r\n</p>\r\n<div>\r\n");

WriteLiteral("\t");

            
            #line 21 "..\..\Views\Shared\Controls\_TSNumberOfSpeakersForm.cshtml"
Write(Html.DropDownList("cmbNumberOfSpeakers", new SelectList(Model, "ID", "Name")));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
