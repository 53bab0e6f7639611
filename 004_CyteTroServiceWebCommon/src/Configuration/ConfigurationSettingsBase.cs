/*
 * Reads named settings from an IConfigurationProvider, checks and formats them, and records each
 * result in the Values dictionary. InitSetting does the work. When the provider is available, it
 * reads the value, enforces the required flag, validates, formats and stores it. When the provider
 * is not available, it uses a caller-supplied debug value and stores it under a "DEBUG_" key. The
 * Int, Double and Bool variants call InitSetting with no validator or formatter, then parse the
 * string, apply their own typed validator, and use defaultValue when parsing fails. A name stored
 * by the production path cannot be initialized again; a second call throws
 * SettingIsAlreadyInitializedException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Web.Logging;
using System.Globalization;

namespace CyteTro.Service.Web.Common.Configuration
{
    public abstract class ConfigurationSettingsBase
    {
        /// <summary>
        /// The constructor rejects a null provider, but this field is public and can be replaced
        /// afterwards; InitSetting reads IsAvailable on every call.
        /// </summary>
        public IConfigurationProvider Provider;

        // cache or store the setting values here (externally)
        public Dictionary<string, string> Values;

        public ConfigurationSettingsBase(IConfigurationProvider provider)
        {
            if (provider == null)
                throw new ArgumentNullException("provider");

            Provider = provider;
            Values = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns the stored string, or null for an optional setting the provider does not know.
        /// The validator sees the raw value and the formatter runs only after validation, so a
        /// validator must accept the unformatted text.
        /// </summary>
        public virtual String InitSetting(string settingName, bool required, Func<string, bool> validator = null, Func<string, string> formatter = null, string debugFallbackValue = null)
        {
            using (Logger log = Logger.GetLogger(MethodBase.GetCurrentMethod(), "settingName=" + settingName + ", required=" + required.ToString()))
            {
                try
                {
                    // Only the plain name is checked, and debug fallbacks are stored under
                    // "DEBUG_" plus the name, so a setting taken from the fallback can be
                    // initialized again without this exception.
                    if (Values.ContainsKey(settingName))
                    {
                        throw new SettingIsAlreadyInitializedException(settingName);
                    }

                    if (Provider.IsAvailable)
                    {
                        // we're in production mode
                        var value = Provider.GetSettingValue(settingName);
                        // Blank means null, empty or whitespace only; an optional blank value
                        // continues on to the validator, which then receives it as is, possibly
                        // null.
                        if (required && string.IsNullOrWhiteSpace(value))
                            throw new RequiredConfigurationValueException(settingName);

                        if (validator != null && !validator(value))
                            throw new InvalidConfigurationValueException(settingName, value);

                        // The formatted value, not the raw one, is what Values keeps and what the
                        // caller receives.
                        if (formatter != null)
                            value = formatter(value);

                        Values[settingName] = value;
                        return value;
                    }
                    else
                    {
                        // we're in debug mode
                        if (debugFallbackValue != null)
                        {
                            if (formatter != null)
                                debugFallbackValue = formatter(debugFallbackValue);

                            // The prefix keeps fallback entries apart from production entries for
                            // the same name.
                            Values["DEBUG_" + settingName] = debugFallbackValue;
                            return debugFallbackValue;
                        }
                        else
                        {
                            // Caught by the matching catch block below; debugFallbackValue is null
                            // on this path, so that block only logs and rethrows.
                            throw new ConfigurationEnvironmentNotAvailableException();
                        }
                    }
                }
                catch (InvalidConfigurationSettingNameException ex)
                {
                    // Raised by providers such as DictionaryConfigurationProvider for an unknown
                    // name. An optional setting then yields null and nothing is stored in Values;
                    // a required one is logged and rethrown.
                    if (required == false)
                        return null;

                    log.Error(ex);
                    throw;
                }
                catch (ConfigurationEnvironmentNotAvailableException ex)
                {
                    // Also reached when an available provider's GetSettingValue throws this
                    // exception; a fallback is then formatted and stored exactly as in the
                    // unavailable branch.
                    if (debugFallbackValue != null)
                    {
                        if (formatter != null)
                            debugFallbackValue = formatter(debugFallbackValue);

                        Values["DEBUG_" + settingName] = debugFallbackValue;
                        return debugFallbackValue;
                    }

                    log.Error(ex);
                    throw;
                }
                catch (Exception ex)
                {
                    // Every other failure is logged and rethrown unchanged. This includes
                    // SettingIsAlreadyInitializedException, RequiredConfigurationValueException,
                    // InvalidConfigurationValueException and exceptions thrown by the validator or
                    // formatter.
                    log.Error(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// The fallback is turned into a string with ToString and parsed back. defaultValue is used
        /// only when parsing fails: an optional missing setting returns null, TryParse fails, and a
        /// default of 30 is returned and stored as "30". The typed validator never sees the
        /// default.
        /// </summary>
        public virtual int InitSettingInt(string settingName, bool required, Func<int, bool> validator = null, int? defaultValue = null, int? debugFallbackValue = null)
        {
            var stringValue = InitSetting(settingName, required, null, null, debugFallbackValue == null ? null : debugFallbackValue.ToString());

            using (Logger log = Logger.GetLogger(MethodBase.GetCurrentMethod(), "settingName=" + settingName + ", required=" + required.ToString()))
            {
                int value;
                // TryParse uses the current culture and the default integer style, which allows
                // surrounding whitespace and a leading sign; null or text such as "12.5" fails.
                if (Int32.TryParse(stringValue, out value))
                {
                    // A validator failure throws here without being logged, unlike the parse
                    // failure below.
                    if (validator != null && !validator(value))
                        throw new InvalidConfigurationValueException(settingName, stringValue);
                    return value;
                }
                else
                {
                    if (defaultValue != null)
                    {
                        // Overwrites any entry InitSetting already stored, so an unparsable "abc"
                        // with default 10 leaves "10" in Values, matching the returned value.
                        Values[settingName] = defaultValue.Value.ToString();
                        log.Info("Using default value for setting " + settingName);
                        return defaultValue.Value;
                    }
                    else
                    {
                        // Reached for a value that does not parse when there is no default; for a
                        // missing optional setting the message shows an empty value.
                        InvalidConfigurationValueException newEx = new InvalidConfigurationValueException(settingName, stringValue);
                        log.Error(newEx);
                        throw newEx;
                    }
                }
            }
        }

        public virtual double InitSettingDouble(string settingName, bool required, Func<double, bool> validator = null, double? defaultValue = null, double? debugFallbackValue = null)
        {
            var stringValue = InitSetting(settingName, required, null, null, debugFallbackValue == null ? null : debugFallbackValue.ToString());

            using (Logger log = Logger.GetLogger(MethodBase.GetCurrentMethod(), "settingName=" + settingName + ", required=" + required.ToString()))
            {
                double value;
                // Parsing uses the en-US culture with only AllowDecimalPoint, so "2.5" parses. A
                // leading sign, exponent, thousands separator or surrounding whitespace makes it
                // fail and fall to defaultValue.
                if (Double.TryParse(
                        stringValue,
                        NumberStyles.AllowDecimalPoint,
                        new CultureInfo("en-US"),
                        out value
                    ))
                {
                    if (validator != null && !validator(value))
                        throw new InvalidConfigurationValueException(settingName, stringValue);
                    return value;
                }
                else
                {
                    if (defaultValue != null)
                    {
                        Values[settingName] = defaultValue.Value.ToString();
                        log.Info("Using default value for setting " + settingName);
                        return defaultValue.Value;
                    }
                    else
                    {
                        InvalidConfigurationValueException newEx = new InvalidConfigurationValueException(settingName, stringValue);
                        log.Error(newEx);
                        throw newEx;
                    }
                }
            }
        }

        public virtual bool InitSettingBool(string settingName, bool required, Func<bool, bool> validator = null, bool? defaultValue = null, bool? debugFallbackValue = null)
        {
            var stringValue = InitSetting(settingName, required, null, null, debugFallbackValue == null ? null : debugFallbackValue.ToString());

            using (Logger log = Logger.GetLogger(MethodBase.GetCurrentMethod(), "settingName=" + settingName + ", required=" + required.ToString()))
            {
                bool value;
                // Boolean.TryParse accepts "true" or "false" in any letter case, with surrounding
                // whitespace; "1", "yes" or null fail. A bool? fallback's ToString gives "True" or
                // "False", which parse back.
                if (Boolean.TryParse(stringValue, out value))
                {
                    if (validator != null && !validator(value))
                        throw new InvalidConfigurationValueException(settingName, stringValue);
                    return value;
                }
                else
                {
                    if (defaultValue != null)
                    {
                        Values[settingName] = defaultValue.Value.ToString();
                        log.Info("Using default value for setting " + settingName);
                        return defaultValue.Value;
                    }
                    else
                    {
                        InvalidConfigurationValueException newEx = new InvalidConfigurationValueException(settingName, stringValue);
                        log.Error(newEx);
                        throw newEx;
                    }
                }
            }
        }
    }
}
