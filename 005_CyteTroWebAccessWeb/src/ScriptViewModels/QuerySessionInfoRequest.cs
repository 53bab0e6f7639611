/*
 * Request carrying the client's time zone offset as a whole number of minutes.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class QuerySessionInfoRequest
    {
        public int TimezoneOffsetInMinutes { get; set; }
    }
}
