/*
 * Turns exceptions from dictation operations into JSON results that the client shows. Each result
 * carries a message looked up by resource key, in the user's language and in en-US.
 * ConstructDictationErrorResult tests the exception type against a fixed list. Each match picks a
 * message and a result shape: dictation removed, refresh needed, redirect to login, plain error,
 * or an error that carries the dictation back. Unmatched exceptions use the caller's generic key.
 * All message text comes from CreateErrorMessage.
 */
using System;
using System.Globalization;
using System.Web.Mvc;
using CyteTro.Core.Web;
using CyteTro.Service.Logic.Exceptions;
using CyteTro.Service.Logic.Exceptions.AudioExceptions;
using CyteTro.Service.Logic.Exceptions.DictationExceptions;
using CyteTro.Service.Logic.Exceptions.SubscriptionExceptions;
using CyteTro.Service.Logic.Exceptions.UserExceptions;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.ScriptViewModels;
using CyteTro.WebAccess.Web.Resources;
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions.DictationExceptions;
using DranoNor.WebDrive.WebDriveServerLogic.Exceptions.SubscriptionExceptions;
using SpeechService.Common.Exceptions;

namespace CyteTro.WebAccess.Web.Helpers
{
    public class ErrorHelper
    {
        /// <summary>
        /// The result type that carries the dictation back to the client along with the error text.
        /// </summary>
        private JsonResult CreateModifyDictationResult(string messageKey, Dictation dictation = null)
        {
            var errorMessage = this.CreateErrorMessage(messageKey);

            return new JsonResult
            {
                Data = new ModifyDictationResult
                {
                    ErrorDescription = errorMessage.Text,
                    EnglishErrorDescription = errorMessage.EnglishText,
                    Dictation = dictation
                }
            };
        }

        /// <summary>
        /// Basic error result. Each flag tells the client what to do: drop the dictation from its
        /// list, reload, or go to the given URL.
        /// </summary>
        private JsonResult CreateResult(string messageKey, bool dictationRemoved = false, bool needToRefresh = false, string redirectTo = null)
        {
            var errorMessage = this.CreateErrorMessage(messageKey);

            return new JsonResult
            {
                Data = new DictationOperationResultBase
                {
                    ErrorDescription = errorMessage.Text,
                    EnglishErrorDescription = errorMessage.EnglishText,
                    NeedToRefresh = needToRefresh,
                    DictationRemoved = dictationRemoved,
                    RedirectTo = redirectTo
                }
            };
        }

        private JsonResult DictationRemoved(string messageKey)
        {
            return CreateResult(messageKey, dictationRemoved: true);
        }

        private JsonResult NeedToRefresh(string messageKey)
        {
            return CreateResult(messageKey, needToRefresh: true);
        }

        /// <summary>
        /// The login redirect is used for missing folders and unknown users.
        /// </summary>
        private JsonResult RedirectToLogin(string messageKey)
        {
            return CreateResult(messageKey, redirectTo: CyteTro.Web.Common.ViewModels.OperationResponseResult.LoginUrl());
        }

        /// <summary>
        /// The type tests are made in order and `is` also matches derived types. So an exception
        /// deriving from more than one listed type takes the first branch it matches. Unmatched
        /// exceptions use the generic key: with the dictation attached when one is given, otherwise
        /// as a plain result. A downloadID of 0 means none and is not copied onto the result.
        /// </summary>
        public virtual JsonResult ConstructDictationErrorResult(Exception ex, string genericErrorMessageKey = "", Dictation dictation = null, int downloadID = 0)
        {
            JsonResult result = null;

            if (ex is DictationDeletedOnServerException)
            {
                result = DictationRemoved("DictationDeletedOnServer");
            }
            else if (ex is DictationFileNotFoundException)
            {
                result = DictationRemoved("DictationNotFound");
            }
            else if (ex is DictationFileNotInAssociatedFolderException)
            {
                result = NeedToRefresh("DictationNotFoundInAssociatedFolder");
            }
            else if (ex is FolderNotFoundException)
            {
                result = RedirectToLogin("FailedToValidateUserFinishedFolder");
            }
            else if (ex is UserNotFoundException)
            {
                result = RedirectToLogin("UserNotFound");
            }
            else if (ex is TranscriptionistNotAssociatedToAuthorException)
            {
                result = CreateResult("TranscriptionistNotAssociatedToAuthor");
            }
            else if (ex is DictationCannotBePlayedBackException)
            {
                // Playback failures use EditDictationResult instead of ModifyDictationResult, but
                // carry the same text and dictation.
                var errorMessage = this.CreateErrorMessage("DictationCannotBePlayedBack");

                result = new JsonResult()
                {
                    Data = new EditDictationResult
                    {
                        ErrorDescription = errorMessage.Text,
                        EnglishErrorDescription = errorMessage.EnglishText,
                        Dictation = dictation
                    }
                };
            }
            else if (ex is DictationCannotBeSentForTSException)
            {
                result = this.CreateModifyDictationResult("DictationCannotBeSentForTS", dictation);
            }
            else if (ex is DictationCannotBeSentForSRException)
            {
                result = this.CreateModifyDictationResult("DictationCannotBeSentForSR", dictation);
            }
            else if (ex is DictationNotHavingAttachmentException)
            {
                result = this.CreateModifyDictationResult("DictationHasNoAttachment", dictation);
            }
            else if (ex is DictationFileAlreadyExistsException)
            {
                // This result and the audio-length one leave the dictation out even when the
                // caller gave one.
                result = this.CreateModifyDictationResult("DictationAlreadyExists", null);
            }
            else if (ex is FailedToReadAudioLengthException)
            {
                result = this.CreateModifyDictationResult("FailedToReadAudioLength", null);
            }
            else if (ex is SubscriptionSuspendedException)
            {
                result = CreateResult("OperationFailedDueToSuspendedAccount");
            }
            else if (ex is FolderListException)
            {
                result = CreateResult("FailedToLoadFolderList");
            }
            else if (dictation != null)
            {
                result = this.CreateModifyDictationResult(genericErrorMessageKey, dictation);
            }
            else
            {
                result = CreateResult(genericErrorMessageKey);
            }

            if (downloadID != 0)
            {
                (result.Data as DictationOperationResultBase).DownloadID = downloadID;
            }

            return result;
        }
        /// <summary>
        /// Looks up the text in the current language and in en-US, each in its own try. If one
        /// lookup fails, the other text is still returned. A failed lookup leaves an empty string.
        /// ResourceManager.GetString gives null for a key it cannot find, so Text or EnglishText
        /// can be null.
        /// </summary>
        public virtual ErrorMessage CreateErrorMessage(string resourceKey)
        {
            string text = "";
            try
            {
                text = Strings.ResourceManager.GetString(resourceKey, new CultureInfo(LanguageHelper.CurrentLanguage));
            }
            catch (Exception)
            {
                // There was error, assign empty values
            }
            string textInEnUs = "";
            try
            {
                textInEnUs = Strings.ResourceManager.GetString(resourceKey, new CultureInfo("en-US"));
            }
            catch (Exception)
            {
                // There was error, assign empty values
            }
            return new ErrorMessage { Text = text, EnglishText = textInEnUs };
        }
        /// <summary>
        /// Same as the one-argument overload, but the culture comes from LanguageHelper.GetCulture
        /// for the given language instead of the current language. If that call throws, Text stays
        /// empty while the en-US text is still looked up.
        /// </summary>
        public virtual ErrorMessage CreateErrorMessage(string resourceKey, string currentLanguage)
        {
            string text = "";
            try
            {
                var culture = LanguageHelper.GetCulture(currentLanguage);
                text = Strings.ResourceManager.GetString(resourceKey, culture);
            }
            catch (Exception)
            {
                // There was error, assign empty values
            }
            string textInEnUs = "";
            try
            {
                textInEnUs = Strings.ResourceManager.GetString(resourceKey, new CultureInfo("en-US"));
            }
            catch (Exception)
            {
                // There was error, assign empty values
            }
            return new ErrorMessage { Text = text, EnglishText = textInEnUs };
        }
    }
}
