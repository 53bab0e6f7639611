/*
 * Requested view-model kinds, explicitly numbered from Player (0) to DownloadDictation (4).
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public enum RequestVMTypeEnum
    {
        Player = 0,
        Recorder = 1,
        GoogleSR = 2,
        RecordingContinue = 3,
        DownloadDictation = 4
    };
}
