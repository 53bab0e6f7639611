/*
 * Exception type for corrupt metadata XML with no data of its own, built bare or around an inner
 * exception passed to the base.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;
using System;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions.MetadataExceptions
{
    public class MetadataXmlCorruptException : WebDriveServerBaseException
    {
        public MetadataXmlCorruptException()
        { }

        public MetadataXmlCorruptException(Exception innerException)
            : base(innerException)
        { }
    }
}
