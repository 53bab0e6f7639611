/*
 * Classifies exceptions for retry: only TransactionAbortedException and its subclasses count as
 * retriable. The method fits TaskHelper's isExceptionRetriable parameter.
 */
using System.Transactions;

namespace CyteTro.Service.Web.Common.Helpers
{
    public class RetryHelper
    {
        public RetryHelper()
        {
        }

        public virtual bool IsExceptionRetriable(System.Exception ex)
        {
            if (ex is TransactionAbortedException)
            {
                return true;
            }
            return false;
        }
    }
}
