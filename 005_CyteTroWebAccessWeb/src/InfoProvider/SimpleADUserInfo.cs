/*
 * Holds the domain, user name and display name that HttpContextADUserInfoProvider splits from the
 * request identity.
 */
namespace CyteTro.WebAccess.Web.InfoProvider
{
	public class SimpleADUserInfo
	{
		
		
		
		
		
		
		public string WindowsUserName { get; set; }

		
		
		
		
		
		
		public string DomainName { get; set; }

		
		
		
		
		
		
		public string FriendlyName { get; set; }

		
		

		public SimpleADUserInfo()
		{
		}
	}
}
