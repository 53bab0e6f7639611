/*
 * Source of named string settings and whether that source can be read.
 */
namespace CyteTro.Service.Web.Common.Configuration
{
    public interface IConfigurationProvider
    {
        bool IsAvailable { get; }

        string GetSettingValue(string settingName);
    }
}
