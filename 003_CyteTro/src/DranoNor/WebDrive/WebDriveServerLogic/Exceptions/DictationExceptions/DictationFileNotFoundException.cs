/*
 * Exception type with neither a message nor any data of its own.
 */
namespace DranoNor.WebDrive.WebDriveServerLogic.Exceptions.DictationExceptions;

public class DictationFileNotFoundException : WebDriveServerBaseException
{
    public DictationFileNotFoundException()
    { }
}
