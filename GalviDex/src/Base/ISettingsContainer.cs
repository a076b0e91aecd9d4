/*
 * Stores named settings: read typed with a fallback that defaults to default(T), write any object,
 * and test whether a name exists.
 */
namespace GalviDex.Base
{
    public interface ISettingsContainer
    {
        T GetSetting<T>(string settingName, T defaultValue = default);

        void SetSetting(string settingName, object value);

        bool SettingExists(string settingName);
    }
}
