namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using CyteTro.WebAccess.Web;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_SRLanguageForm.cshtml")]
    public class SRLanguageForm : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<CyteTro.WebAccess.Web.Models.SRLanguageItem>>
    {
        public SRLanguageForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");


WriteLiteral("<p");

WriteLiteral(" class=\"uploadFormText noSelect\"");

WriteLiteral(">\r\n");


WriteLiteral("\t");


Write(CyteTro.WebAccess.Web.Resources.Strings.SRLanguage_WillBeSentToSR);

WriteLiteral("\r\n</p>\r\n<p");

WriteLiteral(" class=\"uploadFormText noSelect\"");

WriteLiteral(" style=\"margin-bottom: 15px\"");

WriteLiteral(">\r\n");


WriteLiteral("\t");


Write(CyteTro.WebAccess.Web.Resources.Strings.SRLanguage_Specify);

WriteLiteral("\r\n</p>\r\n<div>\r\n");


WriteLiteral("\t");


Write(Html.DropDownList("cmbSRLanguage", new SelectList(Model,"Code", "Name")));

WriteLiteral("\r\n</div>\r\n\r\n<script>\r\n\t$(function () {\r\n\t\t$(\"#cmbSRLanguage option[value=\\\"separator" +
"\\\"]\").prop(\"disabled\", true);\r\n    });\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
