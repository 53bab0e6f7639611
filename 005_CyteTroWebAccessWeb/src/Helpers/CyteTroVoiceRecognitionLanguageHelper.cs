using System;
using System.Globalization;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.Resources;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Turns the speech recognition language codes of the user's settings into the names the
    /// language list shows. A code that names no known culture is shown as the "unknown" option
    /// text in the user's language, followed by the code.
    /// </summary>
    public class CyteTroVoiceRecognitionLanguageHelper
    {
        /// <summary>
        /// Code of the list entry that only separates groups of languages; the form disables it.
        /// </summary>
        public const string SeparatorCode = "separator";

        private readonly CultureInfo _uiCulture;

        public CyteTroVoiceRecognitionLanguageHelper(string languageCode)
        {
            _uiCulture = LanguageHelper.GetCulture(languageCode);
        }

        public string GetLanguageDisplayedValue(string languageCode)
        {
            if (languageCode == SeparatorCode)
            {
                return new string('-', 20);
            }

            if (!string.IsNullOrWhiteSpace(languageCode))
            {
                try
                {
                    return CultureInfo.GetCultureInfo(languageCode.Trim().Replace('_', '-')).NativeName;
                }
                catch (ArgumentException)
                {
                    // not a culture name; shown as unknown below
                }
            }

            return Strings.ResourceManager.GetString("SRLanguageOptionUnknown", _uiCulture) + " (" + languageCode + ")";
        }
    }
}
