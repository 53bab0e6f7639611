/*
 * Exception type with no data of its own and no message.
 */
namespace DranoNor.WebDrive.WebDriveServerLogic.Exceptions.DictationExceptions;

public class DictationChangedOnServerException : WebDriveServerBaseException
{
    public DictationChangedOnServerException()
    { }
}
