/*
 * Request whose one flag, IsFinish, tells finish apart from suspend.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class RequestFinishSuspendDictationFormRequest
    {
        public bool IsFinish { get; set; }
    }
}
