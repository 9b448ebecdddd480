using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Shimmy.Api;
using Shimmy.Lib;
using VisualStudio;

namespace Shimmy.Tests
{
    /// <summary>
    /// The add-in connected to the Visual Studio stand-in as the host program connects it, over a fresh
    /// solution folder, local plugins folder and settings.
    /// </summary>
    internal sealed class Ide : IDisposable
    {
        /// <summary>The folder of the tests, whose DLL holds the test plugins.</summary>
        public static readonly string Tests = Path.GetDirectoryName(typeof(Ide).Assembly.Location);

        public static readonly string SamplePlugin = Path.Combine(Tests, "..", "..", "..", "..", "SamplePlugin", "src", "bin", "Debug");

        public Ide()
        {
            var settings = GlobalSettings.Load();
            settings.ConfigurationDirectoryLocations = null;
            settings.Save();
            if (Directory.Exists(PluginEnvironment.BasePluginDirectory))
            {
                Directory.Delete(PluginEnvironment.BasePluginDirectory, true);
            }

            Directory.CreateDirectory(PluginEnvironment.BasePluginDirectory);
            Dte = new Dte(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
        }

        public Dte Dte { get; }

        public VsEnvironmentHook Hook { get; } = new VsEnvironmentHook();

        public string ProgId => "Shimmy.VsEnvironmentHook";

        public PluginEnvironment Environment => PluginEnvironment.Current;

        public IAction Action(string name) => Environment.ActionList.Single(action => action.ActionName == name);

        /// <summary>Saves an action's setting in the registry, as the options page does.</summary>
        public Ide Setting(string typeName, string name, object value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0\Shimmy\" + typeName + @"\"))
            {
                key.SetValue(name, value.ToString());
            }

            return this;
        }

        /// <summary>Copies the DLLs of a folder into the local plugins folder, then connects the add-in.</summary>
        public Ide Connect(string pluginFolder, string pattern = "*.dll")
        {
            foreach (var file in Directory.GetFiles(pluginFolder, pattern))
            {
                System.IO.File.Copy(file, Path.Combine(PluginEnvironment.BasePluginDirectory, Path.GetFileName(file)));
            }

            Program.Connect(Hook, Dte, new VisualStudio.AddIn(ProgId));
            return this;
        }

        public string File(string name, string content)
        {
            var path = Path.Combine(Dte.Solution.Folder, name);
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        public void Dispose() => Program.Disconnect(Hook);
    }

    public static class Dialogs
    {
        /// <summary>Answers each message box that the action opens, and gives back their texts.</summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        var message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form);
                        texts.Add(form.Text + ": " + message);
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }

            return texts;
        }
    }
}
