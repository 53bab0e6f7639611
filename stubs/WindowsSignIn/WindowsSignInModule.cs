// Stand-in for the Windows sign-in that IIS gives (Windows authentication), which this host lacks.
// The user comes from the request's Basic credentials as DOMAIN\user (the password is not checked:
// there is no Windows account store here); requests without them are answered 401 with a Basic challenge.
using System;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace WindowsSignIn
{
	public class WindowsSignInModule : IHttpModule
	{
		public void Init(HttpApplication context)
		{
			context.AuthenticateRequest += (sender, e) => Authenticate(new HttpContextWrapper(((HttpApplication)sender).Context));
		}

		public void Dispose()
		{
		}

		/// <summary>Signs in the DOMAIN\user of the Basic credentials, or challenges for them.</summary>
		public void Authenticate(HttpContextBase context)
		{
			string userName = GetBasicUserName(context.Request.Headers["Authorization"]);
			if (userName == null)
			{
				context.Response.StatusCode = 401;
				context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Windows\"");
				context.ApplicationInstance?.CompleteRequest();
				return;
			}
			context.User = new WindowsPrincipal(new SignedInWindowsIdentity(userName));
		}

		private static string GetBasicUserName(string authorization)
		{
			if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			string credentials;
			try
			{
				credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
			}
			catch (FormatException)
			{
				return null;
			}
			int colon = credentials.IndexOf(':');
			string userName = colon < 0 ? credentials : credentials.Substring(0, colon);
			// Windows gives the account as DOMAIN\user; anything else is not a Windows account.
			int backslash = userName.IndexOf('\\');
			return backslash > 0 && backslash < userName.Length - 1 ? userName : null;
		}
	}

	/// <summary>
	/// A WindowsIdentity named DOMAIN\user. It holds the token of the process's own account, so
	/// impersonating it runs as the process's account (there are no other Windows accounts here).
	/// </summary>
	public class SignedInWindowsIdentity : WindowsIdentity
	{
		private readonly string _name;

		public SignedInWindowsIdentity(string name)
			: base(WindowsIdentity.GetCurrent().Token, "Basic", WindowsAccountType.Normal, true)
		{
			_name = name;
		}

		public override string Name => _name;
	}
}
