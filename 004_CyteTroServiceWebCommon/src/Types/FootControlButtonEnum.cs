/*
 * Contiguous values 0 to 6: the four FC4 buttons take 0 to 3 and the three FC3 buttons take 4 to
 * 6.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum FootControlButtonEnum
    {
        FC4PedalButton1 = 0,
        FC4PedalButton2 = 1,
        FC4PedalButton3 = 2,
        FC4PedalButton4 = 3,
        FC3PedalButton1 = 4,
        FC3PedalButton2 = 5,
        FC3PedalButton3 = 6
    }
}
