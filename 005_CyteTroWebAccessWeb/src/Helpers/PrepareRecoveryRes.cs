/*
 * Carries the outcome of preparing a recovery: an error message, a new flag, progress state and a
 * dictation ID.
 */
namespace CyteTro.WebAccess.Web.Helpers
{
    public class PrepareRecoveryRes
    {
        public string ErrorMessage;
        public bool IsNew;
        public PrepareRecoveryInprogress Inprogress;
        public string DictationID;
    }
}
