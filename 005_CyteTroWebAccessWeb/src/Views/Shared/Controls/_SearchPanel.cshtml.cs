namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using CyteTro.WebAccess.Web;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_SearchPanel.cshtml")]
    public class SearchPanel : System.Web.Mvc.WebViewPage<dynamic>
    {
        public System.Web.WebPages.HelperResult BeginSubmenu(string id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
            WriteLiteralTo(__razor_helper_writer, "    <div");

WriteLiteralTo(__razor_helper_writer, " id=\"");

WriteTo(__razor_helper_writer, id);

WriteLiteralTo(__razor_helper_writer, "\" class=\"submenu\">\r\n");

WriteLiteralTo(__razor_helper_writer, "        <div");

WriteLiteralTo(__razor_helper_writer, " class=\"submenuContent\">\r\n");

            });

        }
        public System.Web.WebPages.HelperResult EndSubmenu()
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
            WriteLiteralTo(__razor_helper_writer, "    </div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    </div>\r\n");

            });

        }
        public System.Web.WebPages.HelperResult SubmenuItem(string text, string value)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
            WriteLiteralTo(__razor_helper_writer, "    <div");

WriteLiteralTo(__razor_helper_writer, " class=\"submenuItem noSelect\"");

WriteLiteralTo(__razor_helper_writer, " data-bind=\"click: function(data,event) { SearchManager.I().SelectFieldValue(\'");

WriteTo(__razor_helper_writer, value);

WriteLiteralTo(__razor_helper_writer, "\', \'");

WriteTo(__razor_helper_writer, System.Web.HttpUtility.JavaScriptStringEncode(text));

WriteLiteralTo(__razor_helper_writer, "\'); }, clickBubble: false\"");

WriteLiteralTo(__razor_helper_writer, ">");

WriteTo(__razor_helper_writer, text);

WriteLiteralTo(__razor_helper_writer, "</div>\r\n");

            });

        }
        public SearchPanel()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");


WriteLiteral("\r\n");


WriteLiteral("\r\n");







WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 686), Tuple.Create("\"", 709)
, Tuple.Create(Tuple.Create("", 691), Tuple.Create<System.Object, System.Int32>("searchPanel", 691), false)
);

WriteLiteral(">\r\n    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 721), Tuple.Create("\"", 741)
, Tuple.Create(Tuple.Create("", 726), Tuple.Create<System.Object, System.Int32>("searchIcon", 726), false)
);

WriteLiteral(">\r\n        <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"largeToolbarButton left\"");

WriteLiteral(" data-bind=\"click: SearchManager.I().ClickIcon, clickBubble: false\"");

WriteLiteral(" data-tooltip=\"");


           Write(CyteTro.WebAccess.Web.Resources.Strings.SearchDictations);

WriteLiteral("\"");

WriteLiteral(">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 923), Tuple.Create("\"", 969)
, Tuple.Create(Tuple.Create("", 929), Tuple.Create<System.Object, System.Int32>(Links.Content.images.Toolbar.search_png, 929), false)
);

WriteLiteral(" />\r\n        </a>\r\n    </div>\r\n    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 1009), Tuple.Create("\"", 1034)
, Tuple.Create(Tuple.Create("", 1014), Tuple.Create<System.Object, System.Int32>("searchContainer", 1014), false)
);

WriteLiteral(">\r\n        <span");

WriteAttribute("id", Tuple.Create(" id=\"", 1051), Tuple.Create("\"", 1072)
, Tuple.Create(Tuple.Create("", 1056), Tuple.Create<System.Object, System.Int32>("searchField", 1056), false)
);

WriteLiteral("></span>\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteAttribute("id", Tuple.Create(" id=\"", 1109), Tuple.Create("\"", 1132)
, Tuple.Create(Tuple.Create("", 1114), Tuple.Create<System.Object, System.Int32>("searchInput", 1114), false)
);

WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 1133), Tuple.Create("\"", 1178)
, Tuple.Create(Tuple.Create("", 1147), Tuple.Create<System.Object, System.Int32>(CyteTro.WebAccess.Web.Resources.Strings.WhatAreYouLookingFor, 1147), false)
);

WriteLiteral(" data-bind=\"enterkey: SearchManager.I().Search, click: SearchManager.I().Click" +
"Input\"");

WriteLiteral(" maxlength=\"256\"");

WriteLiteral(" />\r\n        <span");

WriteLiteral(" class=\"icon\"");

WriteLiteral(" data-bind=\"click: function(data, event) { SearchManager.I().Clear(false); }\"");

WriteLiteral(">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 1406), Tuple.Create("\"", 1458)
, Tuple.Create(Tuple.Create("", 1412), Tuple.Create<System.Object, System.Int32>(Links.Content.images.Toolbar.search_close_png, 1412), false)
);

WriteLiteral(" />\r\n        </span>\r\n        <div");

WriteAttribute("id", Tuple.Create(" id=\"", 1493), Tuple.Create("\"", 1519)
, Tuple.Create(Tuple.Create("", 1498), Tuple.Create<System.Object, System.Int32>("searchDatepicker", 1498), false)
);

WriteLiteral("></div>\r\n    </div>\r\n\r\n");


WriteLiteral("    ");


      Write(BeginSubmenu("searchSubmenu"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldAuthor, "Author"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldTitle, "Title"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldFileName, "FileName"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldFilePath, "FilePath"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldWorkType, "WorkType"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCategory, "Category"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldComment, "Comment"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldKeyword, "Keyword"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldBarcode, "DPMBarcode"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCreated, "Created"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCustom1, "Custom1"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCustom2, "Custom2"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCustom3, "Custom3"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCustom4, "Custom4"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldCustom5, "Custom5"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(SubmenuItem(CyteTro.WebAccess.Web.Resources.Strings.FieldDepartment, "Department"));

WriteLiteral("\r\n");


WriteLiteral("    ");


      Write(EndSubmenu());

WriteLiteral("\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
