/*
 * MVC actions for signed-in sessions that store a user's player, foot-control and notification
 * preferences in cookies and answer with JSON. Each action works the same way: read or validate
 * the posted values, write them with CookieHelper.AddCookie, and return a result whose
 * IsOperationSuccessful flag tells the client the outcome. Any exception is logged and turned into
 * a failure result instead of an error page. The notification dialog reads back the three cookies
 * that SaveNotificationSettings writes, so a saved choice appears the next time the form is
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Mvc;
using Web.Logging;
using CyteTro.Core.Web;
using CyteTro.Web.Common.ViewModels;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using CyteTro.WebAccess.Web.Resources;
using CyteTro.Web.Common.Resources;
using CyteTro.Service.Logic.Model;
using CyteTro.Service.Web.Common.Types;

namespace CyteTro.WebAccess.Web.Controllers
{
    [Filters.SessionBasedAuthorize]
    public partial class SettingsController : Controller
    {
        [HttpPost]
        public virtual ActionResult SaveUserPlayerSettings(SaveUserPlayerSettingsRequest request)
        {
            // The logger lives for the whole action, so the catch block can still use it before it
            // is disposed.
            using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod()))
            {
                try
                {
                    // Values outside 0 to 10000 inclusive are silently skipped. The cookie keeps
                    // its old value and the response still reports success.
                    if (request.AutoBackspaceMs >= 0 && request.AutoBackspaceMs <= 10000)
                        CookieHelper.AddCookie("AutoBackspace", request.AutoBackspaceMs.ToString());
                    // The same rule applies with bounds 2 to 30. For example, 31 is ignored and 30
                    // is stored as "30".
                    if (request.WindingSpeed >= 2 && request.WindingSpeed <= 30)
                        CookieHelper.AddCookie("WindingSpeed", request.WindingSpeed.ToString());
                    return new JsonResult { Data = new SaveUserPlayerSettingsResult
                        {
                            IsOperationSuccessful = true,
                        }
                    };
                }
                catch (Exception exception)
                {
                    logger.Error(exception);
                    // A failure returns a SessionInformationResult, not the success type, so the
                    // client should check only IsOperationSuccessful.
                    return new JsonResult
                    {
                        Data = new SessionInformationResult()
                        {
                            IsOperationSuccessful = false,
                        }
                    };
                }
            }
        }

        public virtual ActionResult SaveUserFCSettings(SaveUserFCSettingsRequest request)
        {
            using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod()))
            {
                try
                {
                    string FCSettings = "";
                    var FCB = Enum.GetValues(typeof(FootControlButtonEnum));
                    FCB.GetEnumerator().MoveNext();
                    // Each enum value is cast to int and used as an index into
                    // request.FootControlButtons. If the array is shorter than the largest value,
                    // an IndexOutOfRangeException is caught below and reported as failure.
                    foreach (FootControlButtonEnum button in FCB)
                        FCSettings += request.FootControlButtons[(int)button] + ",";
                    // Trims the trailing comma. With three buttons valued 0, 1 and 2 and array
                    // entries 5, 7 and 9, the string "5,7,9," becomes "5,7,9". If the enum had no
                    // values, LastIndexOf would return -1 and Remove would throw, which ends in
                    // the failure result.
                    FCSettings = FCSettings.Remove(FCSettings.LastIndexOf(","), 1);
                    CookieHelper.AddCookie("FootControlSettings", FCSettings);
                    return new JsonResult
                    {
                        Data = new SaveUserPlayerSettingsResult
                        {
                            IsOperationSuccessful = true,
                        }
                    };
                }
                catch (Exception exception)
                {
                    logger.Error(exception);
                    return new JsonResult
                    {
                        Data = new SessionInformationResult()
                        {
                            IsOperationSuccessful = false,
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Renders the notification settings dialog for the current user.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        [HttpPost]
        public virtual JsonResult RequestNotificationSettingsForm()
        {
            using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod()))
            {
                try
                {
                    var model = new UserNotificationSettings();

                    // The three flags come straight from the current request's cookies, the same
                    // keys SaveNotificationSettings writes as "1" or "0".
                    model.IsUnreadEnabled = CookieHelper.GetCookieBoolValueFromCurrentRequest("IsUnreadEnabled");
                    model.ReminderAndCounterEnabled = CookieHelper.GetCookieBoolValueFromCurrentRequest("ReminderAndCounterEnabled");
                    model.SoundNotificationEnabled = CookieHelper.GetCookieBoolValueFromCurrentRequest("SoundNotificationEnabled");
                    return new JsonResult
                    {
                        Data = new DisplayNotificationSettingsFormResponseResult
                        {
                            IsOperationSuccessful = true,
                            Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._NotificationSettingsForm, model),
                            DialogTitle = Strings.NotificationSettingsForm_Title,
                            DialogClass = "ui-upload-dialog dialog-has-footer dialog-has-gray-footer",
                            OKText = CommonStrings.OK,
                            CancelText = CommonStrings.Cancel,
                            Data = model
                        }
                    };
                }
                catch (Exception exception)
                {
                    // The exception message is passed back to the client as ErrorDescription.
                    logger.Error(exception);
                    return new JsonResult
                    {
                        Data = new DisplayDialogResponseResult
                        {
                            IsOperationSuccessful = false,
                            ErrorDescription = exception.Message
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Saves the notification settings for the current user.
        /// </summary>
        /// <param name="data">The notification settings to be applied.</param>
        /// <returns>The result of the operation.</returns>
        [HttpPost]
        public virtual JsonResult SaveNotificationSettings(UserNotificationSettings data)
        {
            using (var logger = Logger.GetLogger(MethodInfo.GetCurrentMethod()))
            {
                try
                {
                    var userInformation = OF.GetInstance<UserInformationProvider>();
                    // Cookies are written before the provider is updated. If a cookie write
                    // throws, the provider keeps its previous values.
                    CookieHelper.AddCookie("IsUnreadEnabled", data.IsUnreadEnabled ? "1" :  "0");
                    CookieHelper.AddCookie("ReminderAndCounterEnabled", data.ReminderAndCounterEnabled ? "1" : "0");
                    CookieHelper.AddCookie("SoundNotificationEnabled", data.SoundNotificationEnabled ? "1" : "0");
                    // Besides the cookies, the same three flags are copied onto the
                    // UserInformationProvider instance obtained above.
                    userInformation.IsUnreadEnabled = data.IsUnreadEnabled;
                    userInformation.ReminderAndCounterEnabled = data.ReminderAndCounterEnabled;
                    userInformation.SoundNotificationEnabled = data.SoundNotificationEnabled;
                    return new JsonResult
                    {
                        Data = new SessionInformationResult
                        {
                            IsOperationSuccessful = true,
                        }
                    };
                }
                catch (Exception exception)
                {
                    // On failure the exception message is returned together with the false flag.
                    logger.Error(exception);
                    return new JsonResult
                    {
                        Data = new SessionInformationResult
                        {
                            IsOperationSuccessful = false,
                            ErrorDescription = exception.Message,
                        }
                    };
                }
            }
        }
    }
}
