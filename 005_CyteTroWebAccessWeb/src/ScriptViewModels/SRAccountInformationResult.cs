/*
 * Operation result adding one flag, IsSRAllowed, to the base response.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SRAccountInformationResult : OperationResponseResult
    {
        public bool IsSRAllowed;
    }
}
