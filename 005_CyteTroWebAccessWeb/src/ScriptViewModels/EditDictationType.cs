/*
 * Edit actions on a dictation, where NotDefined is 0 and the rest count up to Preview at 10.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public enum EditDictationType
    {
        NotDefined = 0,
        CheckOut,
        Finish,
        Suspend,
        Cancel,
        SendForTS,
        RecallFromTS,
        SendForSR,
        SendToArchive,
        Unarchive,
        Preview
    };
}
