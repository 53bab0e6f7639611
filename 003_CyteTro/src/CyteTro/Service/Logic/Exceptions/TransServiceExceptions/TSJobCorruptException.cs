/*
 * Its only constructor takes an inner exception, which it passes to the base; there is no bare
 * form.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;
using System;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions
{
    public class TSJobCorruptException : WebDriveServerBaseException
    {
        public TSJobCorruptException(Exception innerException)
            : base(innerException)
        { }
    }
}
