using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shimmy.Lib.Utils;

namespace Shimmy.Lib
{
    /// <summary>
    /// Prepares plugin assemblies for load and manages updates of plugins.
    /// </summary>
    internal class PluginImportCacheProvider
    {
        private readonly string _SourceDirectory;
        private readonly string _BasePluginPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginImportCacheProvider"/> class.
        /// </summary>
        /// <param name="sourceDirectory">The source directory.</param>
        /// <param name="basePluginPath">The base plugin directory.</param>
        public PluginImportCacheProvider(string sourceDirectory, string basePluginPath)
        {
            _SourceDirectory = sourceDirectory;

            // The plugin cache directory must be unique for each configuration directory
            _BasePluginPath = basePluginPath;
        }

        /// <summary>
        /// Caches the source directory in the base cache directory.
        /// </summary>
        public void CacheSourceDirectory()
        {
            // Pending ".update" files have to be swapped in before the sync runs, so the sync
            // compares source timestamps against the accepted copies rather than the stale ones.
            ApplyUpdates();

            var fileSync = new FileSync(_SourceDirectory, CachePath);
            // The handler redirects new and changed files into "New" or "Updated" subfolders, so
            // nothing is copied straight into the loaded cache without the user accepting it.
            fileSync.BeforeCopy += this.BeforeCopy;
            // Only top-level DLLs are synced, and cache DLLs with no matching source file are
            // deleted.
            fileSync.SyncSourceToDestination("*.dll", deleteDestinationFilesNotInSource: true);
        }

        /// <summary>
        /// Applies all pending  updates.
        /// </summary>
        private void ApplyUpdates()
        {
            // Apply any pending updates
            if (Directory.Exists(CachePath))
            {
                var dirInfo = new DirectoryInfo(CachePath);

                FileInfo[] files = dirInfo.GetFiles();

                foreach (var file in files)
                {
                    if (file.Exists)
                    {
                        // A file named "x.dll.update" replaces "x.dll"; Replace removes every
                        // ".update" in the full path, not only the suffix.
                        if (file.FullName.EndsWith(".update"))
                        {
                            try
                            {
                                // Errors are swallowed, for example when the target DLL is locked
                                // because it is loaded; the update stays pending and is retried on
                                // the next call.
                                var originalPath = file.FullName.Replace(".update", string.Empty);

                                // Remove the existing file
                                File.Delete(originalPath);

                                // Rename the update
                                file.MoveTo(originalPath);
                            }
                            catch (IOException) { /* Ignore errors */ }
                            catch (UnauthorizedAccessException) { /* Ignore errors */ }
                        }
                    }
                }
            }
        }

        private void BeforeCopy( object sender, BeforeCopyEventArgs e )
        {
            string directoryPath = Path.GetDirectoryName( e.DestinationFile.FullName );

            // None leaves the destination unchanged; New and Updated send the copy into a
            // subfolder named after the enum value, for example Cache\Updated\Foo.dll.
            if ( e.FileCopyReason != FileCopyReason.None )
                directoryPath = Path.Combine( directoryPath, e.FileCopyReason.ToString() );

            Directory.CreateDirectory( directoryPath );

            e.DestinationFile = new FileInfo( Path.Combine( directoryPath, e.DestinationFile.Name ) );
        }

        public IDictionary<string, string> NewPlugins
        {
            get
            {
                // Each read rescans the staging folders; a missing or empty folder gives null.
                this.GetPendingPlugins();
                
                return _NewPlugins;
            }
        }

        public IDictionary<string, string> UpdatedPlugins
        {
            get
            {
                this.GetPendingPlugins();

                return _UpdatedPlugins;
            }
        }

        public string CachePath
        {
            // Each configuration directory gets its own cache folder under the base path.
            get { return PluginImportManager.GetPluginDirectoryPath( _BasePluginPath, _SourceDirectory ); }
        }
        Dictionary<string, string> _NewPlugins;
        Dictionary<string, string> _UpdatedPlugins;
        private void GetPendingPlugins()
        {
            var newPluginsDir = new DirectoryInfo( Path.Combine( this.CachePath, FileCopyReason.New.ToString() ) );
            var updatedPluginsDir = new DirectoryInfo( Path.Combine( this.CachePath, FileCopyReason.Updated.ToString() ) );
            this._NewPlugins = null;
            this._UpdatedPlugins = null;

            if ( newPluginsDir.Exists )
            {
                var newPluginFiles = newPluginsDir.GetFiles();
                if ( newPluginFiles.Length > 0 )
                {
                    // Keys are staged file paths and values are the matching source paths, used
                    // only for display when the user is asked.
                    this._NewPlugins = newPluginFiles.ToDictionary( x => x.FullName, x => Path.Combine( this._SourceDirectory, Path.GetFileName( x.FullName ) ) );
                }
            }
            
            if ( updatedPluginsDir.Exists )
            {
                var updatedPluginFiles = updatedPluginsDir.GetFiles();
                if ( updatedPluginFiles.Length > 0 )
                {
                    this._UpdatedPlugins = updatedPluginFiles.ToDictionary( x => x.FullName, x => Path.Combine( this._SourceDirectory, Path.GetFileName( x.FullName ) ) );
                }
            }
        }

        public void AcceptPlugin( string pluginPath )
        {
            // The staging folder name tells which kind of file this is: new files go straight into
            // the cache, while updates are renamed with ".update" and swapped in by ApplyUpdates.
            string parentDirectory = Path.GetFileName( Path.GetDirectoryName( pluginPath ) );

            if ( parentDirectory == FileCopyReason.New.ToString() )
            {
                File.Move( pluginPath, Path.Combine( this.CachePath, Path.GetFileName( pluginPath ) ) );
            }

            if ( parentDirectory == FileCopyReason.Updated.ToString() )
            {
                // The update is staged beside the live DLL rather than overwriting it, because
                // that DLL may be loaded and locked.
                // An older update still pending, because the live DLL stayed locked, gives way.
                var updatePath = Path.Combine( this.CachePath, Path.GetFileName( pluginPath ) + ".update" );
                File.Delete( updatePath );
                File.Move( pluginPath, updatePath );
            }

            ApplyUpdates();
        }
    }
}
