/*
 * Record button states, implicitly numbered from Record (0) to NoRecordingDeviceConfigured (4).
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public enum RecordButtonState
    {
        Record,
        Recovery,
        Unavailable,
        BelongsToTranscriptionist,
        NoRecordingDeviceConfigured
    }
}
