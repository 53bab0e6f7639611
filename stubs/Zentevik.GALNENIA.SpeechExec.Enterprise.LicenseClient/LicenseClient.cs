// Stand-in for the licence client of the maker's enterprise libraries (not available). The licence
// server is not rebuilt: this client never gets a seat, so RequestLicense always refuses.
using System;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Enum;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Models;

namespace Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Enum
{
	public enum EnterpriseClientRole
	{
		None = 0,
		Author = 1,
		Transcriptionist = 2,
	}
}

namespace Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Models
{
	/// <summary>Who asks for a web seat: the IIS session and the Windows user.</summary>
	public class IISUserInfoForWebLicence
	{
		public string IISSessionID { get; set; }

		public string ADUserDomain { get; set; }

		public string ADUserName { get; set; }
	}
}

namespace Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient
{
	public class LicenseRequestRefusedException : Exception
	{
		public LicenseRequestRefusedException(string message)
			: base(message)
		{
		}
	}

	public class WebLicenseClient
	{
		public WebLicenseClient(IISUserInfoForWebLicence userInfo, EnterpriseClientRole clientRole)
		{
			UserInfo = userInfo;
			ClientRole = clientRole;
		}

		public IISUserInfoForWebLicence UserInfo { get; }

		public EnterpriseClientRole ClientRole { get; }

		/// <summary>Asks for a seat; there is no licence server, so the request is always refused.</summary>
		public void RequestLicense()
		{
			throw new LicenseRequestRefusedException("No licence seat for " + UserInfo?.ADUserDomain + "\\" + UserInfo?.ADUserName + " (" + ClientRole + ")");
		}

		/// <summary>Gives a seat back; none is ever held.</summary>
		public void FreeLicense()
		{
		}
	}
}
