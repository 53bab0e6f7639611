using System.Collections.Generic;
using CyteTro.WebAccess.Web.Resources;

namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// The fields of the dictation properties dialog, in the order shown. Each is read-only until
    /// the controller makes it editable or hidden for the user's role and the dialog type; a new
    /// instance is made for every dialog, as the controller changes the list.
    /// </summary>
    public class DictationProperties
    {
        public List<DictationProperty> dictationProperties;

        public DictationProperties()
        {
            dictationProperties = new List<DictationProperty>
            {
                new DictationProperty { Name = "filename", Label = Strings.DictProp_FileName },
                new DictationProperty { Name = "author", Label = Strings.DictProp_Author },
                new DictationProperty { Name = "created", Label = Strings.DictProp_Created },
                new DictationProperty { Name = "priority", Label = Strings.DictProp_Priority },
                new DictationProperty { Name = "title", Label = Strings.DictProp_Title },
                new DictationProperty { Name = "worktype", Label = Strings.DictProp_WorkType },
                new DictationProperty { Name = "category", Label = Strings.DictProp_Category },
                new DictationProperty { Name = "department", Label = Strings.DictProp_Department },
                new DictationProperty { Name = "keyword", Label = Strings.DictProp_Keyword },
                new DictationProperty { Name = "barcode", Label = Strings.DictProp_Barcode },
                new DictationProperty { Name = "comment", Label = Strings.DictProp_Comment },
                new DictationProperty { Name = "custom1", Label = Strings.DictProp_Custom1 },
                new DictationProperty { Name = "custom2", Label = Strings.DictProp_Custom2 },
                new DictationProperty { Name = "custom3", Label = Strings.DictProp_Custom3 },
                new DictationProperty { Name = "custom4", Label = Strings.DictProp_Custom4 },
                new DictationProperty { Name = "custom5", Label = Strings.DictProp_Custom5 }
            };
        }
    }
}
