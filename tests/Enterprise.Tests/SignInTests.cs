using System;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Text;
using System.Web;
using WindowsSignIn;
using Xunit;

namespace Enterprise.Tests
{
	public class SignInTests
	{
		[Fact]
		public void BasicCredentialsSignInAsWindowsIdentity()
		{
			var context = new FakeContext("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("DOMAIN\\author:secret")));
			new WindowsSignInModule().Authenticate(context);
			var identity = Assert.IsAssignableFrom<WindowsIdentity>(context.User.Identity);
			Assert.Equal("DOMAIN\\author", identity.Name);
			Assert.True(identity.IsAuthenticated);
			using (identity.Impersonate())
			{
			}
		}

		[Fact]
		public void RequestWithoutCredentialsIsChallenged()
		{
			var context = new FakeContext(null);
			new WindowsSignInModule().Authenticate(context);
			Assert.Null(context.User);
			Assert.Equal(401, context.Response.StatusCode);
			Assert.Equal("Basic realm=\"Windows\"", context.Response.Headers["WWW-Authenticate"]);
		}

		private class FakeContext : HttpContextBase
		{
			private readonly FakeRequest _request = new FakeRequest();
			private readonly FakeResponse _response = new FakeResponse();

			public FakeContext(string authorization)
			{
				if (authorization != null)
				{
					_request.Headers["Authorization"] = authorization;
				}
			}

			public override HttpRequestBase Request => _request;
			public override HttpResponseBase Response => _response;
			public override IPrincipal User { get; set; }
			public override HttpApplication ApplicationInstance => null;
		}

		private class FakeRequest : HttpRequestBase
		{
			private readonly NameValueCollection _headers = new NameValueCollection();
			public override NameValueCollection Headers => _headers;
		}

		private class FakeResponse : HttpResponseBase
		{
			private readonly NameValueCollection _headers = new NameValueCollection();
			public override int StatusCode { get; set; } = 200;
			public override NameValueCollection Headers => _headers;
			public override void AddHeader(string name, string value) => _headers[name] = value;
		}
	}
}
