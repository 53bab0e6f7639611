/*
 * Turns failed or status-code results of MVC actions into error views or JSON error payloads after
 * each action runs. OnActionExecuted first maps 401 and 403 results to dedicated views through
 * SetViewResult, whether they were returned or thrown as HttpException, and SetViewResult marks
 * the exception handled. An exception still unhandled then gets a user message chosen by its type.
 * The type of the action's result decides the response: an error view, a JSON error, or an
 * exception left to propagate for empty results. Failures inside the filter itself are logged and
 * rethrown.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using CyteTro.Web.Common.Exceptions;
using CyteTro.Web.Common.Helpers;
using CyteTro.Web.Common.ViewModels;
using global::Web.Logging;

namespace CyteTro.WebAccess.Web.Filters
{
    public class ActionExceptionHandler : ActionFilterAttribute
    {
        /// <summary>
        /// Only 401 and 403 get a view. Any other code leaves viewName empty and the context
        /// untouched, so a 404 result, for example, passes through as is. The description becomes
        /// the view's model, because the ViewDataDictionary constructor that takes an object sets
        /// Model.
        /// </summary>
        private void SetViewResult(ActionExecutedContext filterContext, int statusCode, string statusDescription)
        {
            string viewName = "";
            switch (statusCode)
            {
                case 401:
                    viewName = MVC.Error.Views.Error401;
                    break;
                case 403:
                    viewName = MVC.Error.Views.Error403;
                    break;
            }

            if (!string.IsNullOrEmpty(viewName))
            {
                // Without this, IIS could replace the rendered page with its own custom error page
                // for that status code.
                filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
                filterContext.HttpContext.Response.StatusCode = statusCode;
                filterContext.Result = new ViewResult { ViewName = viewName, ViewData = new ViewDataDictionary(statusDescription) };
                filterContext.ExceptionHandled = true;
            }
        }

        override public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            using (Logger logger = Logger.GetLogger(MethodBase.GetCurrentMethod(), HttpContext.Current?.Request?.RawUrl))
            {
                try
                {
                    // A returned status-code result wins over a thrown HttpException. For example,
                    // returning HttpStatusCodeResult(403, "Denied") sets status 403 and renders
                    // Error403 with the model "Denied".
                    HttpStatusCodeResult httpStatusCodeResult = filterContext.Result as HttpStatusCodeResult;
                    if (httpStatusCodeResult != null)
                    {
                        this.SetViewResult(filterContext, httpStatusCodeResult.StatusCode, httpStatusCodeResult.StatusDescription);
                    }
                    else if (filterContext.Exception is HttpException httpException)
                    {
                        this.SetViewResult(filterContext, httpException.GetHttpCode(), httpException.Message);
                    }
                    // This is skipped when SetViewResult has already handled a 401 or 403.
                    if (filterContext.Exception != null && !filterContext.ExceptionHandled)
                    {
                        string message;
                        string language2Message;
                        // If a server side exception was convert it into a generic usefull server error 
                        if (!(filterContext.Exception is CyteTroWebException))
                        {
                            // Exceptions that are not CyteTroWebException get a generic localized
                            // text, so their own message is never shown to the user.
                            var result = CommonErrorHelper.CreateErrorMessage("MessageCommonErrorTextForUnknownError");
                            message = result.Text;
                            language2Message = result.EnglishText;
                        }
                        else
                        {
                            message = filterContext.Exception.Message;
                            language2Message = filterContext.Exception.Message;
                        }

                        // Result types other than the three below leave the exception unhandled.
                        if (filterContext.Result is ViewResultBase)
                        {
                            filterContext.Result = new ViewResult { ViewName = MVC.Shared.Views.Error, ViewData = new ViewDataDictionary(message) };
                            filterContext.ExceptionHandled = true;
                        }
                        else if (filterContext.Result is JsonResult)
                        {
                            filterContext.Result = OperationResponseResult.Error(message, language2Message);
                            filterContext.ExceptionHandled = true;
                        }
                        else if (filterContext.Result is EmptyResult)
                        {
                            // Empty results leave the exception unhandled so it propagates
                            // further, and IIS custom error pages stay allowed.
                            filterContext.ExceptionHandled = false;
                            filterContext.HttpContext.Response.TrySkipIisCustomErrors = false;
                        }
                    }

                    base.OnActionExecuted(filterContext);
                }
                catch (Exception e)
                {
                    // The logger, disposed by the using block, records the filter's own failure.
                    // The bare throw then rethrows it with its original stack trace.
                    logger.Error(e);
                    throw;
                }
            }
        }
    }
}
