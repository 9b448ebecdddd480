using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Shimmy.Lib;
using VisualStudio;
using Xunit;

namespace Shimmy.Tests
{
    public class Hook
    {

        [Fact]
        public void LoadInitializesEnabledActionsWithSavedSettingsAndDisconnectUnloadsThem()
        {
            // Declared outside the using block so that their state can still be checked after the
            // Ide is disposed.
            GreetingAction greeting, disabled;
            using (var ide = new Ide())
            {
                // Settings are stored before Connect, so the add-in finds them when it loads its
                // actions.
                ide.Setting(typeof(GreetingAction).FullName, "Greeting", "hello")
                   .Setting(typeof(DisabledAction).FullName, "Enabled", false)
                   .Connect(Ide.Tests, "Shimmy.Tests.dll");
                greeting = (GreetingAction)ide.Action("Greeting");
                disabled = (GreetingAction)ide.Action("Disabled");

                Assert.Equal("hello", greeting.Initialized);
                // The saved Enabled setting of false keeps this action from being initialized at
                // all.
                Assert.Null(disabled.Initialized);
                Assert.False(greeting.Unloaded);
            }

            // Only disposing the Ide unloads the actions, as the earlier False assertion shows.
            Assert.True(greeting.Unloaded);
        }

        [Fact]
        public void CommandsReachTheirHandlerByShortNameAndFailuresAreReported()
        {
            using (var ide = new Ide().Connect(Ide.Tests, "Shimmy.Tests.dll"))
            {
                var echo = (EchoCommand)ide.Action("Echo");
                var status = vsCommandStatus.vsCommandStatusUnsupported;
                object text = null, varIn = null, varOut = null;
                var handled = false;

                // The calls use the full name, ProgId plus the command, as Visual Studio would
                // pass it.
                ide.Hook.QueryStatus(ide.ProgId + ".Echo", vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
                ide.Hook.Exec(ide.ProgId + ".Echo", vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
                Assert.Equal(vsCommandStatus.vsCommandStatusEnabled, status);
                Assert.True(handled);

                var errors = Dialogs.Answer(DialogResult.OK, () =>
                {
                    ide.Hook.QueryStatus(ide.ProgId + ".Fail", vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
                    ide.Hook.Exec(ide.ProgId + ".Fail", vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
                });

                // The handler logs short names without the ProgId prefix, and the same handler
                // also gets the Fail calls.
                Assert.Equal(new[] { "QueryStatus Echo", "Exec Echo", "QueryStatus Fail", "Exec Fail" }, echo.Calls);
                // The two failing calls, QueryStatus and Exec, show one error box each.
                Assert.Equal(2, errors.Count);
                Assert.All(errors, error => Assert.StartsWith("Shimmy - Error: An error occurred: An error occured", error));
            }
        }
    
        [Fact]
        public void OptionsOkSavesReachableFoldersAndChangedActionsAndReloadsThem()
        {
            using (var ide = new Ide().Connect(Ide.Tests, "Shimmy.Tests.dll"))
            {
                var greeting = (GreetingAction)ide.Action("Greeting");
                var page = new Configuration();
                page.OnAfterCreated(StandIn.Of<DTE>(ide.Dte));
                var folders = (TextBox)page.Controls.Find("PluginSourceDirectoryTextBox", true).Single();

                folders.Text = "/no/such/folder";
                // Answering No keeps the unreachable folder from being saved, so no folder list is
                // stored.
                var questions = Dialogs.Answer(DialogResult.No, page.OnOK);
                Assert.Contains("/no/such/folder", questions.Single());
                Assert.Null(GlobalSettings.Load().ConfigurationDirectories);

                folders.Text = ide.Dte.Solution.Folder;
                EditGreeting(page, greeting, "changed");
                page.OnOK();

                Assert.Equal(new[] { ide.Dte.Solution.Folder }, GlobalSettings.Load().ConfigurationDirectories);
                // The changed greeting is read back from stored settings into a new action, so it
                // was saved, not only set on the live one.
                Assert.Equal("changed", SettingsManager.Instance.Restore(new GreetingAction()).Greeting);
                // After OK the action is unloaded and initialized again with the new value.
                Assert.True(greeting.Unloaded);
                Assert.Equal("changed", greeting.Initialized);
            }
        }
    
        [Fact]
        public void OptionsCancelWithChangesAsksWhetherToSaveThem()
        {
            using (var ide = new Ide().Connect(Ide.Tests, "Shimmy.Tests.dll"))
            {
                var page = new Configuration();
                page.OnAfterCreated(StandIn.Of<DTE>(ide.Dte));
                EditGreeting(page, (GreetingAction)ide.Action("Greeting"), "saved on cancel");

                // Yes to the unsaved changes question saves them even though the page was
                // cancelled.
                var questions = Dialogs.Answer(DialogResult.Yes, page.OnCancel);

                Assert.StartsWith("Shimmy - Error: You have unsaved changes", questions.Single());
                Assert.Equal("saved on cancel", SettingsManager.Instance.Restore(new GreetingAction()).Greeting);
            }
        }

        /// <summary>Edits the Greeting property in the page's property grid, as the user does.</summary>
        static void EditGreeting(Configuration page, GreetingAction greeting, string value)
        {
            // The action is chosen by its list text, which begins with its name and an opening
            // parenthesis.
            var actions = (ComboBox)page.Controls.Find("ActionComboBox", true).Single();
            var grid = (PropertyGrid)page.Controls.Find("ActionPropertyGrid", true).Single();
            actions.SelectedItem = actions.Items.Cast<object>().Single(item => actions.GetItemText(item).StartsWith("Greeting ("));
            // Two levels up from the selected property is the grid's root, as long as the grid
            // shows categories and a property is selected; the Greeting property is then looked
            // for in every category.
            var property = grid.SelectedGridItem.Parent.Parent.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>()).Single(item => item.Label == "Greeting");
            property.PropertyDescriptor.SetValue(greeting, value);
            // Setting the value through the descriptor raises no grid event, so the grid's
            // non-public OnPropertyValueChanged is called to let the page see the edit, as it
            // would after a user's change.
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new PropertyValueChangedEventArgs(property, null) });
        }
    }
}
