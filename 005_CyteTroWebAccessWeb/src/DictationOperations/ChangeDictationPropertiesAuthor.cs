using CyteTro.WebAccess.Web.ScriptViewModels;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    /// <summary>
    /// Saves the properties an author changed in the properties dialog of a dictation in the
    /// worklist, then ends the check-out that PrepareChangeDictationProperties made. An author can
    /// change the custom fields, comment, category and department (the fields the dialog lets him
    /// edit); fields not posted (null) stay as they are.
    /// </summary>
    public class ChangeDictationPropertiesAuthor : DictationOperationBase<ChangePropertiesRequest, ModifyDictationResult>
    {
        /// <summary>
        /// Code of the error message which will be displayed to the user
        /// in case one of the internal steps of this operation fail.
        /// </summary>
        protected override string ErrorCode
        {
            get { return "FailedToChangeDictationProperties"; }
        }

        public ChangeDictationPropertiesAuthor(ChangePropertiesRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        /// <summary>
        /// With ignorestate the request asks to change the properties whatever the state.
        /// </summary>
        protected override bool CheckDictationState()
        {
            Logger.LogEnter();
            return _Request.ignorestate || _DictStateHelper.IsDictationPropertiesEditable(_DictInfo.State);
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();

            SetChangedProperties();
            CancelDictation.RevertCheckOut(_DictInfo, _UserInfoProvider);
        }

        protected virtual void SetChangedProperties()
        {
            if (_Request.custom1 != null) _DictInfo.Custom1 = _Request.custom1;
            if (_Request.custom2 != null) _DictInfo.Custom2 = _Request.custom2;
            if (_Request.custom3 != null) _DictInfo.Custom3 = _Request.custom3;
            if (_Request.custom4 != null) _DictInfo.Custom4 = _Request.custom4;
            if (_Request.custom5 != null) _DictInfo.Custom5 = _Request.custom5;
            if (_Request.comment != null) _DictInfo.Comment = _Request.comment;
            if (_Request.category != null) _DictInfo.Category = _Request.category;
            if (_Request.department != null) _DictInfo.Department = _Request.department;
        }
    }
}
