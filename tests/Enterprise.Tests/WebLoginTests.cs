/*
 * Checks the sign-in and session-information actions. An unsigned session's Author login ends in a
 * 403 licence refusal with no user ID set. QuerySessionInfo on a signed-in session reports the
 * user's flags and stores the browser's timezone offset and auto backspace setting.
 */
using System.Net;
using System.Web.Mvc;
using CyteTro.WebAccess.Web.Controllers;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Xunit;

namespace Enterprise.Tests
{
	public class WebLoginTests
	{
		[Fact]
		public void LoginRunsUpToTheLicenceRefusal()
		{
			using (var web = new WebSession(loggedIn: false))
			{
				var result = (HttpStatusCodeResult)web.Controller<LoginController>().Author();

				Assert.Equal((int)HttpStatusCode.Forbidden, result.StatusCode);
				Assert.Equal("LicenseRequestFailed", result.StatusDescription);
				Assert.Null(web.User.UserID);
			}
		}

		[Fact]
		public void QuerySessionInfoAnswersTheSignedInUsersSettings()
		{
			using (var web = new WebSession())
			{
				var result = (SessionInformationResult)web.Controller<HomeController>().QuerySessionInfo(new QuerySessionInfoRequest { TimezoneOffsetInMinutes = 60 }).Data;

				Assert.True(result.IsOperationSuccessful, result.ErrorDescription);
				Assert.True(result.IsAuthor);
				Assert.True(result.TSIsEnabled);
				Assert.Equal(60, web.User.TimezoneOffsetInMinutes);

				// the browser's auto backspace cookie is in milliseconds, the session keeps seconds
				web.NewRequest("http://localhost/Home/QuerySessionInfo", null, null, "Cookie", "AutoBackspace=2000");
				result = (SessionInformationResult)web.Controller<HomeController>().QuerySessionInfo(new QuerySessionInfoRequest()).Data;
				Assert.Equal(2000, result.AutoBackspaceMs);
				Assert.Equal(2, web.User.AutoBackspace);
			}
		}
	}
}
