/*
 * Base request carrying the client's request view-model type value.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class RequestParamsBase
    {
        public RequestVMTypeEnum requestVMType { get; set; }
    }
}
