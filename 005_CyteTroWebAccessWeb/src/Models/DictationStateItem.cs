using Zentevik.GALNENIA.SpeechExec.DictController;

namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// One state the user may change a dictation to. ID is the state's numeric value, as the
    /// client sends it back in the change-state request.
    /// </summary>
    public class DictationStateItem
    {
        public enDictationState State { get; private set; }

        public int ID
        {
            get { return (int)State; }
        }

        public DictationStateItem(enDictationState state)
        {
            State = state;
        }
    }
}
