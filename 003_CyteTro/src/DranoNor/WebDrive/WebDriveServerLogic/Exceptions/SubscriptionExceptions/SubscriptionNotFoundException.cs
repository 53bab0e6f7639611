namespace DranoNor.WebDrive.WebDriveServerLogic.Exceptions.SubscriptionExceptions;

/// <summary>
/// Exception, to be thrown when a specified account is not found in the database.
/// </summary>
public class SubscriptionNotFoundException : WebDriveServerBaseException
{
    public int AccountId { get; private set; }

    /// <summary>
    /// Leaves AccountId at 0; the id overload also puts the id in the message.
    /// </summary>
    public SubscriptionNotFoundException()
    {
    }

    public SubscriptionNotFoundException(int accountId)
        : base($"Account with id '{accountId}' was not found!")
    {
        AccountId = accountId;
    }
}
