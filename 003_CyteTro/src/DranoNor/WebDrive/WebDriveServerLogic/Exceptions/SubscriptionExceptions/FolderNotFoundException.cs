/*
 * Exception type carrying no message and no data of its own.
 */
namespace DranoNor.WebDrive.WebDriveServerLogic.Exceptions.SubscriptionExceptions;

public class FolderNotFoundException : WebDriveServerBaseException
{
    public FolderNotFoundException()
    { }
}
