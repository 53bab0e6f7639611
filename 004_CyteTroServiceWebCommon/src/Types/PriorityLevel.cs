/*
 * Low is 0 and the default; High is 1.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum PriorityLevel
    {
        Low = 0,
        High = 1
    }
}
