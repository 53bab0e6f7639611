/*
 * Carries the account id, fixed at construction; the too-many-devices exception passes its account
 * id up to this constructor.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.SubscriptionExceptions
{
    public class SubscriptionSuspendedException : WebDriveServerBaseException
    {
        public SubscriptionSuspendedException(int accountID)
        {
            AccountID = accountID;
        }

        public int AccountID { get; private set; }
    }
}
