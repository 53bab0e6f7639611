/*
 * NoRelation is 0 and the default value.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum RelationshipType
    {
        NoRelation = 0,
        WithoutNotification = 1,
        WithNotification = 2
    }
}
