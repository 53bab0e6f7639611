/*
 * Values 0 to 2 and 9; the same numbers as the matching TSTransactionType members.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum NDEVSRCreditTransactionType
    {
        WebShopNDEVAddedCredit = 0,
        WebShopNDEVRemovedCredit = 1,
        CyteTroNDEVJobRemovedCredit = 2,
        WebShopNDEVReimbursedCredit = 9
    }
}
