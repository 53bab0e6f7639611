/*
 * Modification result extended with the path, file extension, transcription position and last user
 * name.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class EditDictationResult : ModifyDictationResult
    {
        public string Path;
        public string FileExtension;
        public int TranscriptionPosition;
        public string LastUserName;
    }
}
