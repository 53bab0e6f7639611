namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Interface for handling info of modifications of 
    /// dictation settings during the recording process.
    /// </summary>
    public interface IRecordingInformationManager
    {
        void CreateSettingsFile();

        /// <summary>
        /// updateCreated defaults to false, so the creation data is left as it is unless asked for.
        /// </summary>
        Zentevik.GALNENIA.SpeechExec.DictController.IDictationProperty ReadSettingsFile(bool updateCreated = false);
        /// <summary>
        /// Copies the settings file to the given destination path for the given domain user.
        /// </summary>
        void CopySettingsFileToDestination(string domainUserName, string destinationFilePath);
        Zentevik.GALNENIA.SpeechExec.DictController.IDictationProperty ReadDictationProperties(string dictationFilePath);
    }
}
