/*
 * Shared constants. Both dictionaries hold the same four account language keys: one maps them to
 * forms like "deu-DEU", the other to culture names like "de-DE". Lookups use the default
 * case-sensitive comparer, and the indexer throws KeyNotFoundException for an unlisted key.
 */
using System.Collections.Generic;

namespace CyteTro.Service.Web.Common.Types
{
    public class Constants
    {
        public const int MaxNumberOfUsers = 25;
        public const string NDEVLocalStorage = @"NDEVLocalStorage";

        public static readonly Dictionary<string, string> AccountLanguageMapping6Char = new Dictionary<string, string>()
        {
            { "gb_en", "eng-GBR" },
            { "de_de", "deu-DEU" },
            { "fr_fr", "fra-FRA" },
            { "nl_nl", "nld-NLD" }
        };

        public static readonly Dictionary<string, string> AccountLanguageMapping4Char = new Dictionary<string, string>()
        {
            { "gb_en", "en-GB" },
            { "de_de", "de-DE" },
            { "fr_fr", "fr-FR" },
            { "nl_nl", "nl-NL" }
        };

    }
}
