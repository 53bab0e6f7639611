/*
 * Exception type with no data of its own and only a bare constructor.
 */
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions;

namespace CyteTro.Service.Logic.Exceptions.TransServiceExceptions
{
    public class TSJobNotFoundException : WebDriveServerBaseException
    {
        public TSJobNotFoundException()
        { }
    }
}
