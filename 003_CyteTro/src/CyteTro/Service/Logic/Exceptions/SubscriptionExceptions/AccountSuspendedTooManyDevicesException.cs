/*
 * A subscription-suspended exception that also carries an expiration interval; the account id goes
 * to the base class, and the interval is stored here and fixed.
 */
using System;

namespace CyteTro.Service.Logic.Exceptions.SubscriptionExceptions
{
    public class AccountSuspendedTooManyDevicesException : SubscriptionSuspendedException
    {
        public AccountSuspendedTooManyDevicesException(int accountId, TimeSpan expirationInterval)
            : base(accountId)
        {
            ExpirationInterval = expirationInterval;
        }

        public TimeSpan ExpirationInterval { get; private set; }
    }
}
