/*
 * Carries the name of the metadata argument at fault, set by the constructor and read-only
 * afterwards; the base gets no message.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions.MetadataExceptions
{
    public class MetadataXmlArgumentException : WebDriveServerBaseException
    {
        public string ArgumentName { get;private set; }

        public MetadataXmlArgumentException(string argumentName)
        {
            ArgumentName = argumentName;
        }
    }
}
