/*
 * Resolves the current request's Windows identity into a domain, a user name and a display name.
 * Each public getter builds a fresh SimpleADUserInfo through GetSimpleHTTPContextADUserInfo and
 * returns one field, so every call repeats the name split and the Active Directory lookup. The
 * display name comes from a domain PrincipalContext query and falls back to the bare user name
 * when that query fails or finds nothing.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Web;
using Zentevik.GALNENIA.SpeechExec;

namespace CyteTro.WebAccess.Web.InfoProvider
{
	
	public class HttpContextADUserInfoProvider
	{
		public HttpContextADUserInfoProvider()
		{
		}

		
		
		

		
		
		
		
		
		public string GetWindowsUserName()
		{
			Trace.LogEnter("HttpContextADUserInfoProvider", "GetWindowsUserName");
			return GetSimpleHTTPContextADUserInfo().WindowsUserName;
		}

		
		
		
		
		
		public string GetDomainName()
		{
			Trace.LogEnter("HttpContextADUserInfoProvider", "GetDomainName");
			return GetSimpleHTTPContextADUserInfo().DomainName;
		}

		
		
		
		
		
		public string GetFriendlyName()
		{
			Trace.LogEnter("HttpContextADUserInfoProvider", "GetFriendlyName");
			return GetSimpleHTTPContextADUserInfo().FriendlyName;
		}

		
		
		
		
		
		/// <summary>
		/// Returns null both when no principal matches and when the directory query throws, so
		/// callers cannot tell the two apart; a thrown exception is logged, not propagated.
		/// </summary>
		private string GetFriendlyNameFromUserPrincipal(string userIdentity)
		{
			try
			{
        using (var context = new PrincipalContext(ContextType.Domain))
        using (UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(context, userIdentity))
        {
					if (userPrincipal != null)
					{
						return userPrincipal.DisplayName;
					}
					return null;
        }
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError("Failed to acquire user friendly name from Active Directorty!", null);
				Trace.LogDebug(ex);
				return null;
			}
		}

		
		

		public SimpleADUserInfo GetSimpleHTTPContextADUserInfo()
		{
			Trace.LogEnter("HttpContextADUserInfoProvider", "GetSimpleHTTPContextADUserInfo");
			SimpleADUserInfo simpleADUserInfo = new SimpleADUserInfo();
			try
			{
				string name = HttpContext.Current.User.Identity.Name;
				string[] nameParts = name.Split(new string[1]
				{
					"\\"
				}, StringSplitOptions.None);
				simpleADUserInfo.DomainName = nameParts[0];
				simpleADUserInfo.WindowsUserName = nameParts[1];
				string friendlyNameFromUserPrincipal = GetFriendlyNameFromUserPrincipal(name);
				// A null, empty or whitespace-only display name counts as missing, so the user
				// name part is used instead.
				simpleADUserInfo.FriendlyName = (string.IsNullOrWhiteSpace(friendlyNameFromUserPrincipal) ? nameParts[1] : friendlyNameFromUserPrincipal);
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError(ex);
				throw;
			}
			return simpleADUserInfo;
		}
	}
}
