/*
 * Serves settings from an in-memory copy of a dictionary, so later changes to the source
 * dictionary do not show. It always reports itself available. Unknown names throw
 * InvalidConfigurationSettingNameException, which InitSetting turns into null for optional
 * settings.
 */
using System.Collections.Generic;

namespace CyteTro.Service.Web.Common.Configuration
{
    public class DictionaryConfigurationProvider : IConfigurationProvider
    {
        private Dictionary<string, string> _dictionary;

        public DictionaryConfigurationProvider(IDictionary<string, string> dictionary)
        {
            _dictionary = new Dictionary<string, string>(dictionary);
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public string GetSettingValue(string settingName)
        {
            if (_dictionary.ContainsKey(settingName))
                return _dictionary[settingName];

            throw new InvalidConfigurationSettingNameException(settingName);
        }
    }
}
