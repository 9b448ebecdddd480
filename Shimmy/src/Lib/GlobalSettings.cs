using System;

namespace Shimmy.Lib
{
    /// <summary>
    /// Provides static members for loading and saving application settings.
    /// </summary>
    internal sealed class GlobalSettings
    {
        private GlobalSettings()
        {
        }

        public static GlobalSettings Load()
        {
            // The private constructor forces callers through Load, so an instance is always filled
            // from the registry.
            var instance = new GlobalSettings();

            SettingsManager.Instance.Restore(instance);

            return instance;
        }

        public void Save()
        {
            SettingsManager.Instance.Persist(this);
        }

        public string ConfigurationDirectoryLocations { get; set; }

        public string[] ConfigurationDirectories
        {
            get
            {
                if ( string.IsNullOrEmpty( ConfigurationDirectoryLocations ) )
                {
                    return null;
                }

                // Splitting on CR and LF separately would leave an empty entry between each
                // "\r\n" pair and for each blank line, so empty entries are dropped.
                return ConfigurationDirectoryLocations.Split(new[] {'\r','\n'}, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}
