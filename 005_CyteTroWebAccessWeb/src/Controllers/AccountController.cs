/*
 * Handles logging off. The license is freed and the user logged out when the provider exists. The
 * action then returns a plain 200 when preventRedirect is set; otherwise it redirects to the
 * configured logged-off URL, or, when none is set, to LoggedOff, which shows the login URL.
 */
using CyteTro.Core.Web;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.Controllers
{
    [Authorize] 
    public partial class AccountController : Controller
    {
        [AllowAnonymous]
        public virtual ActionResult LogOff(bool preventRedirect = false)
        {
            UserInformationProvider userInfoProvider = OF.GetInstance<UserInformationProvider>();
            userInfoProvider?.WebLicenseClient?.FreeLicense();
            userInfoProvider?.Logout();

            if (preventRedirect)
                return new HttpStatusCodeResult(HttpStatusCode.OK);

            WebAccessConfigurationSettings wa = OF.GetInstance<WebAccessConfigurationSettings>();

            if (!string.IsNullOrWhiteSpace(wa.LinkLoggedOffUrl))
                return Redirect(wa.LinkLoggedOffUrl);
            else
                return RedirectToAction(MVC.Account.LoggedOff());
        }

        [AllowAnonymous]
        public virtual ActionResult LoggedOff()
        {
            return View((object)OperationResponseResult.LoginUrl()); 
        }
    }
}
