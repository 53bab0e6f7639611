/*
 * Values 1 to 3; the default 0 names no member.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum TSQueueState
    {
        WaitingForUpload = 1,
        BeingUploaded = 2,
        Uploaded = 3
    }
}
