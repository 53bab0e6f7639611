/*
 * Request carrying one integer port number, with no range check here.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SetLocalFileServicesPortRequest
    {
        public int Port { get; set; }

    }
}
