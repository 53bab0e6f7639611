using System.Web;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public enum GetDictPropType
    {
        /// <summary>
        /// Check out Dictation for editing
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Check out Dictation for reading only
        /// </summary>
        ReadOnly = 1,

        /// <summary>
        /// Check out MyDictation for recording
        /// </summary>
        Recorder= 2,

        /// <summary>
        /// Check out Dictation for continue recording
        /// </summary>
        RecordingContinue = 3
    }
}
