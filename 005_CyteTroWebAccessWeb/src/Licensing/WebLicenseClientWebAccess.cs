using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Enum;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Models;

namespace CyteTro.WebAccess.Web.Licensing
{
    /// <summary>
    /// The licence client of the web application: a web seat for one IIS session of a Windows user
    /// in an author or transcriptionist role. RequestLicense takes or renews the seat and throws when
    /// it is refused; FreeLicense gives it back. The session keeps the client while the user is
    /// logged in.
    /// </summary>
    public class WebLicenseClientWebAccess : WebLicenseClient
    {
        public WebLicenseClientWebAccess(IISUserInfoForWebLicence userInfo, EnterpriseClientRole clientRole)
            : base(userInfo, clientRole)
        {
        }
    }
}
