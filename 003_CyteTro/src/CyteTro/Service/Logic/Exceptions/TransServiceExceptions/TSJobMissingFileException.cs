/*
 * Carries the name of the missing file, set by the constructor and read-only afterwards; the base
 * gets no message.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions
{
    public class TSJobMissingFileException : WebDriveServerBaseException
    {
        public string MissingFileName { get; private set; }

        public TSJobMissingFileException(string missingFileName)
        {
            MissingFileName = missingFileName;
        }
    }
}
