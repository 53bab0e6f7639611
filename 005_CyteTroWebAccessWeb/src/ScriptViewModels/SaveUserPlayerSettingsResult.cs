/*
 * Response for saving player settings; it adds nothing to OperationResponseResult.
 */
using System.Web;
using CyteTro.Web.Common.ViewModels;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class SaveUserPlayerSettingsResult : OperationResponseResult
    {
    }
}
