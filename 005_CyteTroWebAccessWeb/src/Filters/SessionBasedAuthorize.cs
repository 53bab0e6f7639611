/*
 * Authorizes each request by requiring a user ID and a working license, and enforces a sliding
 * session timeout kept in session state. OnAuthorization disables response caching and then checks
 * the license through CheckLicenseForUser, which reuses the client stored on the user provider or
 * creates a new one with TryGetNewLicenseForUser. A failed request gets a JSON session-timeout
 * payload or a redirect to login, depending on the action or request type. A request that passes
 * reaches CheckSessionExpiration, which rejects an expired session or moves the stored expiry
 * forward.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Enum;
using Zentevik.GALNENIA.SpeechExec.Enterprise.LicenseClient.Models;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Helpers;
using CyteTro.Web.Common.Helpers;
using CyteTro.Web.Common.ViewModels;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Licensing;

namespace CyteTro.WebAccess.Web.Filters
{
    public class SessionBasedAuthorize : AuthorizeAttribute
    {
        /// <summary>
        /// Session key for the UTC instant after which the session counts as expired; it is read
        /// back as a boxed DateTime.
        /// </summary>
        public const string SessionExpirationDate = "SessionExpirationDate";
        /// <summary>
        /// Session key for an optional per-user timeout in minutes. It is unboxed as short, so it
        /// must be stored as a short.
        /// </summary>
        public const string SessionAutoLogoutInMinutes = "SessionAutoLogoutInMinutes";

        //This implementation is very similar to the default one from microsoft
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            // These headers forbid browsers and proxies from caching or storing the response.
            HttpCachePolicyBase cache = filterContext.HttpContext.Response.Cache;
            cache.SetExpires(DateTime.UtcNow.AddDays(-1));
            cache.SetValidUntilExpires(false);
            cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
            cache.SetCacheability(HttpCacheability.NoCache);
            cache.SetNoStore();

            var userInformationProvider = OF.GetInstance<UserInformationProvider>();

            // The license check runs only when a user ID is present, because || short-circuits.
            if (string.IsNullOrWhiteSpace(userInformationProvider.UserID) || !CheckLicenseForUser(userInformationProvider, filterContext))
            {
                // The declared return type is found by looking up the controller method with the
                // action's name and parameter types. Only a declared JsonResult, compared by type
                // name, takes the JSON path, so an action declared as ActionResult is redirected
                // even if it returns JSON.
                var parameterTypes = filterContext.ActionDescriptor.GetParameters()
                    .Select(actParam => actParam.ParameterType)
                    .ToArray();
                if (filterContext.Controller.GetType().GetMethod(filterContext.ActionDescriptor.ActionName, parameterTypes).ReturnType.Name == typeof(JsonResult).Name)
                {
                    filterContext.Result = OperationResponseResult.SessionTimeout;
                    userInformationProvider.Logout();
                }
                else
                {
                    this.HandleUnauthorizedRequest(filterContext);
                }

                // Unauthorized requests stop here, so their session expiry is neither checked nor
                // extended.
                return;
            }

            this.CheckSessionExpiration(filterContext);
        }

        private bool CheckLicenseForUser(UserInformationProvider userInformationProvider, AuthorizationContext filterContext)
        {
            Trace.LogEnter(nameof(SessionBasedAuthorize), nameof(CheckLicenseForUser));
            
            // Check if user has already valid license
            if (userInformationProvider.WebLicenseClient != null)
            {
                try
                {
                    userInformationProvider.WebLicenseClient.RequestLicense();
                    return true;
                }
                catch(Exception exception)
                {
                    Trace.LogError(exception);
                }
            }
            else
            {
                return TryGetNewLicenseForUser(userInformationProvider);
            }

            return TryGetNewLicenseForUser(userInformationProvider);
        }

        private bool TryGetNewLicenseForUser(UserInformationProvider userInformationProvider)
        {
            Trace.LogEnter(nameof(SessionBasedAuthorize), nameof(TryGetNewLicenseForUser));
            
            // Declared outside the try so the catch can free a license obtained before a later
            // step failed. If the constructor throws, it stays null and nothing is freed.
            WebLicenseClientWebAccess webLicenseClient = null;

            try
            {
                // getting client role needs special rights, so first we need to call that
                // and we pass it to the LicenseClient as a parameter
                userInformationProvider.GetEnterpriseClientRoleForUser();

                HttpContextADUserInfoProvider httpContextAdUserInfoProvider = new HttpContextADUserInfoProvider();

                webLicenseClient = new WebLicenseClientWebAccess(new IISUserInfoForWebLicence
                {
                    IISSessionID = HttpContext.Current.Session.SessionID,
                    ADUserDomain = httpContextAdUserInfoProvider.GetDomainName(),
                    ADUserName = httpContextAdUserInfoProvider.GetWindowsUserName()
                }, userInformationProvider.GetEnterpriseClientRoleForUser());

                webLicenseClient.RequestLicense();

                // store WebLicenseClient object for this user in the OF
                userInformationProvider.WebLicenseClient = webLicenseClient;

                return true;
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                webLicenseClient?.FreeLicense();
                return false;
            }
        }

        private void CheckSessionExpiration(AuthorizationContext filterContext)
        {
            if (filterContext == null || filterContext.HttpContext == null) 
                return;

            HttpSessionStateBase session = filterContext.HttpContext.Session;
            if (session == null)
                return;

            // Each authorized request that is not expired pushes the expiry forward, which gives a
            // sliding timeout.
            if (this.IsSessionAvailableButExpired(session))
                this.HandleUnauthorizedRequest(filterContext);
            else SetSessionExpirationDate(session);
        }

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            // AJAX calls from a Controller get the JSON timeout payload, and the license is
            // released before logout. All other requests are redirected to login, falling back to
            // the base HTTP 401 result if building the URL throws.
            if (filterContext.HttpContext.Request.IsAjaxRequest() && filterContext.Controller as Controller != null)
            {
                filterContext.Result = OperationResponseResult.SessionTimeout;
                var userInformationProvider = OF.GetInstance<UserInformationProvider>();
                userInformationProvider?.WebLicenseClient?.FreeLicense();
                userInformationProvider.Logout();
            }
            else
            {
                try
                {
                    filterContext.Result = new RedirectResult(OperationResponseResult.LoginUrl());
                }
                catch
                {
                    base.HandleUnauthorizedRequest(filterContext);
                }
            }

        }

        public static void SetSessionExpirationDate(HttpSessionStateBase session)
        {
            if (session != null)
            {
                // With (short)15 stored, the expiry becomes now plus 15 minutes. With no entry,
                // the session's own Timeout, such as 20, is used instead.
                int minutes = session[SessionAutoLogoutInMinutes] != null ? (short) session[SessionAutoLogoutInMinutes] : session.Timeout;
                session[SessionExpirationDate] = DateTime.UtcNow + TimeSpan.FromMinutes(minutes);
            }
        }

        private bool IsSessionAvailableButExpired(HttpSessionStateBase session)
        {
            // A session with no stored expiry, as before the first authorized request sets one,
            // never counts as expired.
            return session[SessionExpirationDate] != null && DateTime.UtcNow > (DateTime)session[SessionExpirationDate];
        }
    }
}
