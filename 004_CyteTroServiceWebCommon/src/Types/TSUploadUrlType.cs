/*
 * Metadata is 0 and the default; AccountCreditTransaction is 1.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum TSUploadUrlType
    {
        Metadata = 0,
        AccountCreditTransaction = 1
    }
}
