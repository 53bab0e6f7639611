/*
 * Exception type with no data of its own, built either bare or around an inner exception handed to
 * the base constructor.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;
using System;

namespace CyteTro.Service.Logic.Exceptions.DictationExceptions
{
    public class DictationDeletedOnServerException : WebDriveServerBaseException
    {
        public DictationDeletedOnServerException()
        { }

        public DictationDeletedOnServerException(Exception innerException)
            : base(innerException)
        { }
    }
}
