/*
 * Carries the name of the required metadata key, set by the constructor and read-only afterwards;
 * the base gets no message.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions.MetadataExceptions
{
    public class MetadataXmlMissingValueException : WebDriveServerBaseException
    {
        public string RequiredKeyName { get; private set; }

        public MetadataXmlMissingValueException(string requiredKeyName)
        {
            RequiredKeyName = requiredKeyName;
        }
    }
}
