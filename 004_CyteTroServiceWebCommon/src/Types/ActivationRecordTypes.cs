/*
 * Values start at 1, so the default 0 names no member.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum ActivationRecordTypes
    {

        Activation = 1,
        RequestPassword = 2,
        ActivatedViaWebButNotViaClient = 3
    }
}
