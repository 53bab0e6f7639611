using System;
using System.Web;
using System.Web.Mvc;

namespace CyteTro.Web.Common.ViewModels
{
    /// <summary>
    /// Base of the JSON results: whether the operation succeeded, its error texts in the user's
    /// language and in English, and where the client should go next.
    /// </summary>
    public class OperationResponseResult
    {
        public bool IsOperationSuccessful;
        public string ErrorDescription;
        public string EnglishErrorDescription;
        public bool NeedToRefresh;
        public string RedirectTo;

        /// <summary>
        /// Set at login to the log-off address of the site.
        /// </summary>
        public static string LogOffUrl { get; set; }

        /// <summary>
        /// The login address that the login stored in the "LoginUrl" cookie, or the site root
        /// when there is none.
        /// </summary>
        public static string LoginUrl()
        {
            var loginUrl = HttpContext.Current?.Request.Cookies["LoginUrl"]?.Value;
            return string.IsNullOrEmpty(loginUrl) ? VirtualPathUtility.ToAbsolute("~/") : loginUrl;
        }

        /// <summary>
        /// Failed result that sends the client to the login page.
        /// </summary>
        public static JsonResult SessionTimeout
        {
            get
            {
                return new JsonResult
                {
                    Data = new OperationResponseResult { IsOperationSuccessful = false, RedirectTo = LoginUrl() },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        public static JsonResult Success()
        {
            return new JsonResult { Data = new OperationResponseResult { IsOperationSuccessful = true } };
        }

        public static JsonResult Error(Exception ex)
        {
            return Error(ex.Message, ex.Message);
        }

        public static JsonResult Error(string message, string language2Message)
        {
            return new JsonResult
            {
                Data = new OperationResponseResult
                {
                    IsOperationSuccessful = false,
                    ErrorDescription = message,
                    EnglishErrorDescription = language2Message
                },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
