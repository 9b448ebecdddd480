/*
 * Takes a plugin import manager over a temporary source folder through one plugin's life. A new
 * file waits as pending until it is allowed, and only then is it copied into the manager's plugin
 * folder. A newer source file shows up as a pending update and leaves the cached copy unchanged
 * until it is allowed. Deleting the source removes the cached copy on the next sync.
 */
using System;
using System.IO;
using System.Linq;
using Shimmy.Lib;
using Xunit;

namespace Shimmy.Tests
{
    public class PluginImport
    {
        /// <summary>
        /// A new, empty folder is made for each instance of the class.
        /// </summary>
        readonly string _Source = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        string SourceFile => Path.Combine(_Source, "Plugin.dll");

        string CachedFile(PluginImportManager manager) => Path.Combine(manager.PluginPath.FullName, "Plugin.dll");

        [Fact]
        public void NewUpdatedAndRemovedPluginsFollowTheSource()
        {
            File.WriteAllText(SourceFile, "one");
            var manager = new PluginImportManager(_Source);

            manager.SyncDirectory();
            var pending = manager.GetPendingPlugins().Single();
            Assert.Equal(SourceFile, pending.Value);
            Assert.False(File.Exists(CachedFile(manager)));
            manager.AllowPlugin(pending.Key);
            Assert.Equal("one", File.ReadAllText(CachedFile(manager)));
            // Once the only pending plugin is allowed, the manager gives null rather than an empty
            // collection.
            Assert.Null(manager.GetPendingPlugins());

            File.WriteAllText(SourceFile, "two");
            // Moves the source's write time a minute ahead so the sync sees it as newer than the
            // cached copy.
            File.SetLastWriteTimeUtc(SourceFile, DateTime.UtcNow.AddMinutes(1));
            manager.SyncDirectory();
            var update = manager.GetPendingUpdates().Single();
            Assert.Equal("one", File.ReadAllText(CachedFile(manager)));
            manager.AllowPlugin(update.Key);
            Assert.Equal("two", File.ReadAllText(CachedFile(manager)));

            File.Delete(SourceFile);
            manager.SyncDirectory();
            Assert.False(File.Exists(CachedFile(manager)));
        }
    }
}
