/*
 * Response for one page of the dictation list. It holds the rows, the recalculated page count and
 * number, reminder rows, folders, the unread count and the record button state, plus log lines and
 * a call ID.
 */
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.ScriptViewModels.Folders;
using FolderGroup = CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderGroup;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class GetDictationPageResult : OperationResponseResult
    {
        public Dictation[] Dictations;
        public int NewTotalPages;
        public int NewPageNumber;
        public string[] LogLines;
        public string CallID;
        public int IsUnreadCount;
        public Dictation[] Reminders;
        public Folders.Folder[] Folders;
        public RecordButtonState RecordButtonState;
    }
}
