/*
 * The specific code is 7001 and Other is 70000.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum TSCreditReturnReasonCode
    {
        SpeakerNumberLowered = 7001,
        Other = 70000
    }
}
