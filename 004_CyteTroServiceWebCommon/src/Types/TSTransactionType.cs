/*
 * Contiguous values 0 to 9. Values 0, 1, 2 and 9 share their numbers and naming with
 * NDEVSRCreditTransactionType.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum TSTransactionType
    {
        WebShopTSAddedCredit = 0,
        WebShopTSRemovedCredit = 1,
        CyteTroTSJobRemovedCredit = 2,
        WebShopTSAddedTrialCredit = 3,
        WebShopTSCanceledTrialCredit = 4,
        TSPMoreCreditRequest = 5,
        TSPCreditReturn = 6,
        TSPAnalysisFee = 7,
        TSPRejectWithAnalysisFee = 8,
        WebShopTSReimbursedCredit = 9
    }
}
