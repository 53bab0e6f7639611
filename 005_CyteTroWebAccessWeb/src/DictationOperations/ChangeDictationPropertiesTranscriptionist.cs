using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Saves the properties a transcriptionist (any role but author) changed in the properties
    /// dialog: besides the author's fields also title, work type, keyword and barcode, which the
    /// dialog lets only them edit.
    /// </summary>
    public class ChangeDictationPropertiesTranscriptionist : ChangeDictationPropertiesAuthor
    {
        public ChangeDictationPropertiesTranscriptionist(ChangePropertiesRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        protected override void SetChangedProperties()
        {
            base.SetChangedProperties();

            if (_Request.title != null) _DictInfo.Title = _Request.title;
            if (_Request.worktype != null) _DictInfo.Worktype = _Request.worktype;
            if (_Request.keyword != null) _DictInfo.Keyword = _Request.keyword;
            if (_Request.barcode != null) _DictInfo.Barcode = _Request.barcode;
        }
    }
}
