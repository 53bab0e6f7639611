/*
 * Success is 0 and the default; the other states are spaced in steps of 5.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum NDEVSRQueueState
    {
        Success = 0,
        WaitingForRecognition = 1,
        BeingRequestingCredit = 5,
        BeingConverted = 10,
        BeingRecognized = 15,
        BeingTextProcessed = 20,
    }
}
