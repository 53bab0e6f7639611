/*
 * Response for saving foot control settings; it adds nothing to OperationResponseResult.
 */
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SaveUserFCSettingsResult : OperationResponseResult
    {
    }
}
