/*
 * NoRefill is 0 and the default; AutoRefill is 1.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum NDEVSRPaymentType
    {
        NoRefill = 0,
        AutoRefill = 1,
    }
}
