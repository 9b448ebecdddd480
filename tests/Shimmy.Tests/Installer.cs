/*
 * Runs the add-in installer with a fresh install context and checks the manifest it writes into
 * the shared add-ins folder under common application data. It then checks that uninstalling with
 * the same state table deletes that file.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Shimmy.Tests
{
    public class Installer
    {
        [Fact]
        public void InstallWritesTheFilledManifestAndUninstallRemovesIt()
        {
            var manifestPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft", "MSEnvShared", "Addins", "Shimmy.AddIn");
            var assemblyPath = typeof(AddInInstaller).Assembly.Location;
            var installer = new AddInInstaller { Context = new InstallContext() };
            // The installer takes the assembly location from this context parameter, and every
            // Assembly element in the manifest must equal it.
            installer.Context.Parameters["AssemblyPath"] = assemblyPath;
            // The same table is handed to Install and then to Uninstall.
            var state = new Hashtable();

            installer.Install(state);

            var elements = XDocument.Load(manifestPath).Descendants().ToLookup(e => e.Name.LocalName);
            Assert.All(elements["Assembly"], e => Assert.Equal(assemblyPath, e.Value));
            Assert.Equal("Shimmy v1.0.4 - Core ", elements["FriendlyName"].Single().Value);
            Assert.Equal("Shimmy", (string)elements["Category"].Single().Attribute("Name"));
            Assert.Equal("Core Settings", (string)elements["SubCategory"].Single().Attribute("Name"));
            // Both class names must appear, and in this document order.
            Assert.Equal(new[] { "Shimmy.VsEnvironmentHook", "Shimmy.Configuration" }, elements["FullClassName"].Select(e => e.Value));

            installer.Uninstall(state);

            Assert.False(File.Exists(manifestPath));
        }
    }
}
