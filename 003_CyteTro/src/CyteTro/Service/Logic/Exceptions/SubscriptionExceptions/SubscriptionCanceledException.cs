/*
 * Carries the affected account id, set by the constructor and read-only afterwards; no message is
 * given to the base.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.SubscriptionExceptions
{
    public class SubscriptionCanceledException : WebDriveServerBaseException
    {
        public SubscriptionCanceledException(int accountID)
        {
            AccountID = accountID;
        }

        public int AccountID { get; private set; }
    }
}
