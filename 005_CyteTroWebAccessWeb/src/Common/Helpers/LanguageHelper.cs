using System;
using System.Globalization;
using System.Linq;
using System.Web;

namespace CyteTro.Web.Common.Helpers
{
    /// <summary>
    /// The user's language, kept in the "lang" cookie and taken from the browser's first language.
    /// Only the languages the site has texts for are used; any other maps to English.
    /// </summary>
    public static class LanguageHelper
    {
        private const string LanguageCookieName = "lang";
        private const string DefaultLanguage = "en";
        private static readonly string[] SupportedLanguages = { "en", "de", "fr", "nl" };

        public static string CurrentLanguage
        {
            get { return GetAndMapCookieLang(); }
        }

        public static string GetAndMapCookieLang()
        {
            return MapLanguage(HttpContext.Current?.Request.Cookies[LanguageCookieName]?.Value ?? GetBrowserLanguage());
        }

        public static CultureInfo GetCulture(string lang)
        {
            try
            {
                return new CultureInfo(MapLanguage(lang));
            }
            catch (CultureNotFoundException)
            {
                return new CultureInfo(DefaultLanguage);
            }
        }

        /// <summary>
        /// Writes the browser's language to the cookie when it differs from the stored one.
        /// </summary>
        public static void ModifyLanguageCookieWhenChanged()
        {
            string browserLanguage = MapLanguage(GetBrowserLanguage());
            if (HttpContext.Current?.Request.Cookies[LanguageCookieName]?.Value != browserLanguage)
            {
                CookieHelper.AddCookie(LanguageCookieName, browserLanguage);
            }
        }

        private static string GetBrowserLanguage()
        {
            return HttpContext.Current?.Request.UserLanguages?.FirstOrDefault();
        }

        /// <summary>
        /// "de-DE;q=0.8" and "de" both give "de".
        /// </summary>
        private static string MapLanguage(string lang)
        {
            string code = (lang ?? "").Split(';')[0].Split('-', '_')[0].Trim().ToLowerInvariant();
            return SupportedLanguages.Contains(code) ? code : DefaultLanguage;
        }
    }
}
