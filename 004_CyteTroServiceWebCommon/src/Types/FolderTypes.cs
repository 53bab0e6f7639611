/*
 * Values 1 to 4; the default 0 names no member.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum FolderTypes
    {
        Suspended = 1,
        Finished = 2,
        Pending = 3,
        General = 4,

    }
}
