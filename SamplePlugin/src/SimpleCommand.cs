/*
 * Adds a menu-bar command that opens the Shimmy plugins folder under the user's application data.
 * Initialize creates the menu entry from the first command name and ButtonCaption and keeps it,
 * and Unload deletes it if it exists. QueryStatus reports the command as supported and enabled on
 * every call, and Exec opens the folder without checking the command name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using EnvDTE;
using Shimmy.Api;
using Shimmy.Api.Utils;
using SimpleCommandBars = Shimmy.Api.Utils.CommandBars;
using Process = System.Diagnostics.Process;

namespace SamplePlugin
{
    public class SimpleCommand : CommandActionBase
    {
        private CommandMenu _CommandMenu;

        public SimpleCommand()
        {
            ButtonCaption = "Open Plugin Directory";
            Enabled = false;
        }

        [Description("The button name to display")]
        public string ButtonCaption { get; set; }

        public override string ActionName
        {
            get { return "Simple Command"; }
        }

        public override string[] CommandNames
        {
            get { return new[] { "MyCommand" }; }
        }

        public override void Initialize(PluginContext pluginContext)
        {
            var menuBar = SimpleCommandBars.GetCommandBar(pluginContext.Application, CommandBarNames.MenuBar);
            // CommandNames[0] is "MyCommand"; the CommandMenu that Command returns is kept so that
            // Unload can delete it.
            _CommandMenu = new CommandMenu(menuBar, pluginContext).Command(CommandNames[0], ButtonCaption);
        }

        public override void Unload(PluginContext pluginContext)
        {
            // The field is still null if Initialize never ran, and then there is nothing to
            // remove.
            if (_CommandMenu != null)
            {
                _CommandMenu.Delete();
            }
        }

        public override void QueryStatus(PluginContext pluginContext, string commandName,
            vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }

        public override void Exec(PluginContext pluginContext, string commandName, vsCommandExecOption executeOption,
            ref object varIn,
            ref object varOut, ref bool handled)
        {
            string path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Shimmy\Plugins");
            Process.Start(path);
        }
    }
}
