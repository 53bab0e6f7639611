/*
 * Its only constructor takes an inner exception and passes it to the base; no other data.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;
using System;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions
{
    public class TSJobStorageErrorException: WebDriveServerBaseException
    {
        public TSJobStorageErrorException(Exception innerException)
            : base(innerException)
        { }
    }
}
