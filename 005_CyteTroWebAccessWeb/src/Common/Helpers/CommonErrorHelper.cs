using System;
using System.Globalization;
using CyteTro.Web.Common.Resources;
using CyteTro.WebAccess.Web.Helpers;

namespace CyteTro.Web.Common.Helpers
{
    public static class CommonErrorHelper
    {
        /// <summary>
        /// The common text under the key in the user's language and in en-US. A failed lookup
        /// leaves that text empty, so error reporting never fails itself.
        /// </summary>
        public static ErrorMessage CreateErrorMessage(string key)
        {
            string text = "";
            string englishText = "";
            try
            {
                text = CommonStrings.ResourceManager.GetString(key, LanguageHelper.GetCulture(LanguageHelper.CurrentLanguage));
                englishText = CommonStrings.ResourceManager.GetString(key, new CultureInfo("en-US"));
            }
            catch (Exception)
            {
            }
            return new ErrorMessage { Text = text, EnglishText = englishText };
        }
    }
}
