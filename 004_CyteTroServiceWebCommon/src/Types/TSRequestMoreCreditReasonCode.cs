/*
 * Specific codes from 4000 up; Other is 40000.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum TSRequestMoreCreditReasonCode
    {
        BadAudioQuality = 4000,
        SpeakerNumberRaised = 4001,
        Other = 40000
    }
}
