/*
 * None is 0 and the default; Simple is 1, Advanced 2.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum AdminLevel
    {
        None = 0,
        Simple,
        Advanced
    }
}
