namespace Shimmy.Lib
{
    using System.Collections.Generic;
    using System.IO;
    using Shimmy.Lib.Utils;

    /// <summary>
    /// Controls the syncronization of plugins from a remote directory to the local <see cref="AppDomain" /> on the local machine.
    /// </summary>
    class PluginImportManager
    {
        private readonly DirectoryInfo _PluginDirectory;
        private readonly PluginImportCacheProvider _PluginCacheProvider;

        /// <summary>
        /// Gets the path to the directory where the local plugins have been copied to.
        /// </summary>
        public DirectoryInfo PluginPath
        {
            get { return new DirectoryInfo(_PluginCacheProvider.CachePath); }
        }

        /// <summary>
        /// Instantiates a new <see cref="PluginImportManager"/> class.
        /// </summary>
        /// <param name="pluginDirectory">The path to the remote directory containing the plugins.</param>
        public PluginImportManager(string pluginDirectory)
            : this(new DirectoryInfo(pluginDirectory))
        {
        }

        /// <summary>
        /// Instantiates a new <see cref="PluginImportManager"/> class.
        /// </summary>
        /// <param name="pluginDirectory">The remote directory containing the plugins.</param>
        public PluginImportManager(DirectoryInfo pluginDirectory)
        {
            _PluginDirectory = pluginDirectory;
            // Each remote directory gets its own cache provider rooted under the shared local
            // plugin directory.
            _PluginCacheProvider = new PluginImportCacheProvider(_PluginDirectory.FullName, PluginEnvironment.BasePluginDirectory);
        }

        /// <summary>
        /// Gets plugins that have been updated that the local machine has not yet updated.
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetPendingUpdates()
        {
            return _PluginCacheProvider.UpdatedPlugins;
        }

        /// <summary>
        /// Gets new plugins that the local machine has not yet copied.
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetPendingPlugins()
        {
            return _PluginCacheProvider.NewPlugins;
        }

        /// <summary>
        /// Marks the plugin specified so it can be copied to the local <see cref="AppDomain"/> for usage.
        /// </summary>
        /// <param name="pluginPath">The path to the plugin to mark.</param>
        public void AllowPlugin(string pluginPath)
        {
            _PluginCacheProvider.AcceptPlugin(pluginPath);
        }

        /// <summary>
        /// Synchronizes all plugins and configurations marked for import to the local <see cref="AppDomain"/>.
        /// </summary>
        public void SyncDirectory()
        {
            // Copies the accepted plugins and configurations into the local cache; unaccepted ones
            // stay pending.
            _PluginCacheProvider.CacheSourceDirectory();
        }

        /// <summary>
        /// Gets the full local path based on the remote path specified.
        /// </summary>
        /// <param name="basePluginPath">The path to the local <see cref="AppDomain"/> directory for copying the plugins.</param>
        /// <param name="pluginDirectory">The path to the plugin which determines the folder in the local <see cref="AppDomain"/> for copying the plugins.</param>
        /// <returns>The path to the local copy of the plugin specified.</returns>
        public static string GetPluginDirectoryPath(string basePluginPath, string pluginDirectory)
        {
            // The local folder name is derived from the remote path, so each remote directory maps
            // to a stable folder of its own under the base path.
            return Path.Combine(basePluginPath, GetDirectoryId(pluginDirectory));
        }

        private static string GetDirectoryId(string directory)
        {
            // The hash is case-sensitive, so the same share written with different casing or a
            // trailing slash maps to a different folder.
            return StringUtils.GenerateHash(directory);
        }
    }
}
