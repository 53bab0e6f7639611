namespace CyteTro.WebAccess.Web.Views.Shared.Controls
{
    #line 2 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using CyteTro.WebAccess.Web;
    
    #line default
    #line hidden
    using System;
    using System.Collections.Generic;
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
    
    #line 1 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
    using CyteTro.WebAccess.Web.Models;
    
    #line default
    #line hidden
    using CyteTro.WebAccess.Web.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Controls/_UploadForm.cshtml")]
    public class UploadForm : System.Web.Mvc.WebViewPage<System.Tuple<bool, System.Collections.Generic.KeyValuePair<string, UserFolderWithAdditionalInfo>[]>>
    {
        public UploadForm()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("<p");

WriteLiteral(" class=\"uploadFormText noSelect\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 15 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
Write(string.Format("{0}", Model.Item1 ? Strings.BrowseTextForTranscriptionist : Strings.BrowseTextForAuthor));

            
            #line default
            #line hidden
WriteLiteral("\r\n</p>\r\n<p");

WriteLiteral(" class=\"uploadFormText noSelect\"");

WriteLiteral(" style=\"margin-bottom: 15px\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 18 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
Write(Strings.SupportedFileFormatsForUpload);

            
            #line default
            #line hidden
WriteLiteral("\r\n</p>\r\n<div>\r\n");

WriteLiteral("    ");

            
            #line 21 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
Write(Html.DropDownList("cmbAuthor", new SelectList(Model.Item2, "Value.FolderItem.ID", "Value.FolderItem.DisplayName"), new { style=string.Format("display: {0}", Model.Item1 ? "inline" : "none") }));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 774), Tuple.Create("\"", 799)
            
            #line 23 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
, Tuple.Create(Tuple.Create("", 779), Tuple.Create<System.Object, System.Int32>("filesToUpload", 779), false)
);

WriteLiteral(" data-bind=\"template: { name: \'");

            
            #line 23 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
                                                                   Write("FileToUploadTemplate");

            
            #line default
            #line hidden
WriteLiteral("\', foreach: Files }\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" class=\"flatButton\"");

WriteLiteral(" style=\"margin-top: 20px\"");

WriteLiteral(">\r\n    <a");

WriteLiteral(" href=\"#\"");

WriteAttribute("id", Tuple.Create(" id=\"", 963), Tuple.Create("\"", 987)
            
            #line 25 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
, Tuple.Create(Tuple.Create("", 968), Tuple.Create<System.Object, System.Int32>("btnBrowse", 968), false)
);

WriteLiteral(" data-bind=\"click: Browse, clickBubble: false\"");

WriteLiteral("><span>");

            
            #line 25 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
                                                                                                                             Write(CyteTro.Web.Common.Resources.CommonStrings.BrowseButton);

            
            #line default
            #line hidden
WriteLiteral("</span></a>\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"customcheckboxradio\"");

WriteLiteral(" id=\"deleteFilesContainer\"");

WriteLiteral(" data-bind=\"visible: DeleteFilesAfterUploadVisible\"");

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"checkbox\"");

WriteAttribute("id", Tuple.Create(" id=\"", 1229), Tuple.Create("\"", 1263)
            
            #line 28 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
, Tuple.Create(Tuple.Create("", 1234), Tuple.Create<System.Object, System.Int32>("DeleteFilesAfterUpload", 1234), false)
);

WriteLiteral(" data-bind=\"checked: DeleteFilesAfterUpload, click: DeleteFilesAfterUploadClicked\"");

WriteLiteral(" />\r\n    <label");

WriteLiteral(" class=\"noSelect\"");

WriteAttribute("for", Tuple.Create(" for=\"", 1378), Tuple.Create("\"", 1413)
            
            #line 29 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
, Tuple.Create(Tuple.Create("", 1384), Tuple.Create<System.Object, System.Int32>("DeleteFilesAfterUpload", 1384), false)
);

WriteLiteral(">");

            
            #line 29 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
                                                                                     Write(Strings.Upload_DeleteAfterUpload_Checkbox);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n</div>\r\n\r\n<script>\r\n\r\n    (function ($) {\r\n\r\n        var hintText = \"");

            
            #line 35 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
Write(Html.Raw(Strings.SelectAuthor));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n        var dontTouchHintText = false;\r\n        var isComboFocused = false;\r\n        var hasOnlyOneAuthor = false;\r\n\r\n        $.widget(\"custom.combobox\", {\r\n            _create: function () {\r\n                if (this.element.attr(\"style\").match(\"^display: none\")) {\r\n                    return;\r\n                }\r\n\r\n                this.wrapper = $(\"<span>\")\r\n\t\t\t\t  .addClass(\"custom-combobox\")\r\n\t\t\t\t  .insertAfter(this.element);\r\n\r\n                hasOnlyOneAuthor = this.element.children().size() === 1;\r\n                if (!hasOnlyOneAuthor) {\r\n                    WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);\r\n                }\r\n\r\n                this.element.hide();\r\n                this._createAutocomplete();\r\n                this._createShowAllButton();\r\n            },\r\n\r\n            _createAutocomplete: function () {\r\n                var selected = this.element.children(\":selected\"),\r\n\t\t\t\t  value = selected.val() ? selected.text() : \"\";\r\n\r\n                if (hasOnlyOneAuthor) {\r\n                    value = this.element.children()[0].text;\r\n                }\r\n\r\n                var putBackHintText = true;\r\n\r\n                this.input = $(\"<input>\")\r\n\t\t\t\t  .attr(\"id\", \"");

            
            #line 72 "..\..\Views\Shared\Controls\_UploadForm.cshtml"
                  Write("UploadAuthorCombobox");

            
            #line default
            #line hidden
WriteLiteral(@""")
				  .attr(""spellcheck"", ""false"")
				  .appendTo(this.wrapper)
				  .val(hasOnlyOneAuthor ? value : hintText)
				  .attr(""title"", """")
				  .addClass(""custom-combobox-input ui-widget ui-widget-content ui-state-default ui-corner-left"")
				  .autocomplete({
				      delay: 0,
				      minLength: 0,
				      source: $.proxy(this, ""_source""),
				      open: function () {

				          $(""ul.ui-autocomplete li"").hover(function () {
				              $(this).addClass(""customAutoCompleteItemHover"");
				          }, function () {
				              $(this).removeClass(""customAutoCompleteItemHover"");
				          });

				          $(""ul.ui-autocomplete li a"").addClass(""customAutoCompleteItem"")
				      }
				  })
				 .on(""mouseup"", function () {
				     var $input = $(this);
				     var value = $input.val();
				     var valueLowerCase = value.toLowerCase();

				     if (valueLowerCase.trim() === """") {
				         return;
				     }

				     setTimeout(function () {
				         var newValue = $input.val();

				         if (newValue.trim() === """") {
				             WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
				         }
				     }, 1);
				 })
					.on(""mousedown"", function (e) {
					    if ($(this).val() === hintText) {
					        $(this).val("""");
					    }
					})
					.on(""focusin"", function () {
					    isComboFocused = true;
					    if ($(this).val() === hintText) {
					        $(this).val("""");
					    }
					})
					.on(""focusout"", function () {
					    isComboFocused = false;
					    if (!dontTouchHintText) {
					        putBackHintText = ($(this).val() === """");
					        if (putBackHintText) {
					            $(this).val(hintText);
					        }
					    }
					    else {
					        dontTouchHintText = false;
					    }
					})
				  .tooltip({
				      tooltipClass: ""ui-state-highlight""
				  });

                this._on(this.input, {
                    autocompleteselect: function (event, ui) {
                        ui.item.option.selected = true;
                        this._trigger(""select"", event, {
                            item: ui.item.option
                        });

                        var value = ui.item.option.label;
                        var valueLowerCase = value.toLowerCase();
                        var valid = false;

                        if (valueLowerCase.trim() === """") {
                            WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                            return;
                        }

                        this.element.children(""option"").each(function () {
                            if ($(this).text().toLowerCase() === valueLowerCase) {
                                this.selected = valid = true;
                                return false;
                            }
                        });

                        // Found a match, nothing to do
                        if (valid) {
                            WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(true);
                            WebAccess.TypeScript.UploadManagement.UploadFormVM.I().FocusOutAuthorCombo();
                            return;
                        }

                        WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                    },

                    keyup: ""_valChangeCheck"",

                    autocompletechange: ""_removeIfInvalid""
                });
            },

            _valChangeCheck: function () {
                var value = this.input.val();
                var valueLowerCase = value.toLowerCase();
                var valid = false;

                if (valueLowerCase.trim() === """") {
                    WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                    return;
                }

                this.element.children(""option"").each(function () {
                    if ($(this).text().toLowerCase() === valueLowerCase) {
                        this.selected = valid = true;
                        return false;
                    }
                });

                // Found a match, nothing to do
                if (valid) {
                    WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(true);
                    return;
                }
                else {
                    WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                }
            },

            _createShowAllButton: function () {
                var input = this.input,
				  wasOpen = false;

                $(""<a>"")
				  .attr(""tabIndex"", -1)
				  //.attr(""title"", ""Show All Items"")
				  .tooltip()
				  .appendTo(this.wrapper)
				  .button({
				      icons: {
				          primary: ""ui-icon-triangle-1-s""
				      },
				      text: false
				  })
				  .removeClass(""ui-corner-all"")
				  .addClass(""custom-combobox-toggle ui-corner-right"")
				  .mousedown(function () {
				      dontTouchHintText = isComboFocused;
				      wasOpen = input.autocomplete(""widget"").is("":visible"");
				  })
				  .click(function () {
				      input.focus();

				      // Close if already visible
				      if (wasOpen) {
				          return;
				      }

				      // Pass empty string as value to search for, displaying all results
				      input.autocomplete(""search"", """");
				  });
            },

            _source: function (request, response) {
                var matcher = new RegExp($.ui.autocomplete.escapeRegex(request.term), ""i"");
                response(this.element.children(""option"").map(function () {
                    var text = $(this).text();
                    if (this.value && (!request.term || matcher.test(text)))
                        return {
                            label: text,
                            value: text,
                            option: this
                        };
                }));
            },

            _removeIfInvalid: function (event, ui) {
                // Selected an item, nothing to do
                //if (ui.item) {
                try {
                    var value = ui.item.option.label;
                    var valueLowerCase = value.toLowerCase();

                    if (valueLowerCase.trim() === """") {
                        WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                        return;
                    }

                    WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(true);
                    return;
                } catch (e) {
                    // No item chosen for the typed text
                    WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                }
                //}

                //// Search for a match (case-insensitive)
                //var value = this.input.val(),
                //valueLowerCase = value.toLowerCase(),
                //valid = false;

                //if (valueLowerCase.trim() === """") {
                //	WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);
                //	return;
                //}

                //this.element.children(""option"").each(function () {
                //	if ($(this).text().toLowerCase() === valueLowerCase) {
                //		this.selected = valid = true;
                //		return false;
                //	}
                //});

                //// Found a match, nothing to do
                //if (valid) {
                //	WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(true);
                //	return;
                //}

                //WebAccess.TypeScript.UploadManagement.UploadFormVM.I().SetAuthorEnabled(false);

                // Remove invalid value
                //this.input.val("""");
                //  .attr(""title"", value + "" didn't match any item"")
                //  .tooltip(""open"");
                //this.element.val("""");
                //this._delay(function () {
                //	this.input.tooltip(""close"").attr(""title"", """");
                //}, 2500);
                //this.input.autocomplete(""instance"").term = """";
            },

            _destroy: function () {
                this.wrapper.remove();
                this.element.show();
            }
        });
    })(jQuery);

    $(function () {
        $(""#cmbAuthor"").combobox();
        $(""#toggle"").click(function () {
            $(""#cmbAuthor"").toggle();
        });
    });
</script>");

        }
    }
}
#pragma warning restore 1591
