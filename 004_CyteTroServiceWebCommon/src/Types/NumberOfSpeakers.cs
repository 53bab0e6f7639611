/*
 * Values 4 and 5 stand for ranges, so a value is not a speaker count.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum NumberOfSpeakers
    {
        One = 1,
        Two = 2,
        Three = 3,
        FourToFive = 4,
        SixAndMore = 5
    }
}
