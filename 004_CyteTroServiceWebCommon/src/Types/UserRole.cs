/*
 * Role and website enums, both numbered from 1; DictationStateHelper.IsSupportedToOpenInPlayer
 * tests UserRole.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum UserRole
    {
        Author = 1,
        Transcriptionist = 2,
        BasicUser = 3,
        Salesperson = 4,
        Speaker = 5,
        TypingPipeline = 6
    }

    public enum WebsiteType
    {
        SubsAdmin = 1,
        WebAccess = 2,
    }
}
