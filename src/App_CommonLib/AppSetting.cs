/*
 * Keeps one lazily created AppSetting that opens the executable's configuration file when it is
 * built. setConfigValue adds the appSettings key or overwrites its value, saves only the changes
 * and refreshes the cached section so later reads see the new value.
 */
using System.Configuration;

namespace App_CommonLib
{
    public class AppSetting
    {
        private static AppSetting m_setting;
        private Configuration m_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        public static AppSetting getSetting()
        {
            if (m_setting == null)
                m_setting = new AppSetting();

            return m_setting;
        }

        public void setConfigValue(string key, string value)
        {
            if (m_config.AppSettings.Settings[key] == null)
                m_config.AppSettings.Settings.Add(key, value);
            else
                m_config.AppSettings.Settings[key].Value = value;

            m_config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
