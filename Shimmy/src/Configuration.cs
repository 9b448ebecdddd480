/*
 * Provides a Tools-Options page for editing the plugin source directories and the properties of
 * loaded actions. OnAfterCreated fills the action list from PluginEnvironment.Current and resets
 * the record of edited actions. Choosing an action shows it in the property grid, and each edit
 * there records the action and turns on the reload checkbox. OnOK saves the directory list into
 * the global settings and then persists, and optionally reloads, each edited action; on Yes,
 * OnCancel's prompt runs the same save. _ChangedActions is created only in OnAfterCreated, so that
 * call has to come before OnOK or OnCancel.
 */
namespace Shimmy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Shimmy.Api;

    using EnvDTE;
    using Shimmy.Api.Config;
    using Shimmy.Lib;
    using System.IO;
    using Shimmy.Lib.Utils;

    /// <summary>
    /// Exposes configuration options from the Tools => Options dialog available in the IDE.
    /// </summary>
    public partial class Configuration : UserControl, IDTToolsOptionsPage
    {
        /// <summary>
        /// Holds one entry per property-grid edit, not one per action, so an action edited twice is
        /// persisted, and possibly reloaded, twice by OnOK.
        /// </summary>
        List<IAction> _ChangedActions;
        readonly GlobalSettings _GlobalSettings;

        /// <summary>
        /// Pairs an action with its display text; the combo box shows DisplayName through
        /// DisplayMember and hands the Action to the property grid.
        /// </summary>
        class ComboBoxItem
        {
            public string DisplayName { get; set; }

            public IAction Action { get; set; }

            public ComboBoxItem(string key, IAction action)
            {
                DisplayName = key;
                Action = action;
            }
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
        {
            InitializeComponent();
            // Settings are loaded once, when the page is built; both the text box and OnOK work on
            // this instance.
            _GlobalSettings = GlobalSettings.Load();
        }

        #region IDTToolsOptionsPage Members

        /// <summary>
        /// Invokes when an <see cref="AddIn"/> is connected to the state that configures it.
        /// </summary>
        /// <param name="dteObject">A reference to the <see cref="DTE"/> instance controlling the add-in.</param>
        public void OnAfterCreated(DTE dteObject)
        {
            ActionConfigurationGroupBox.Enabled = true;
            // A null directory setting is shown as an empty box.
            PluginSourceDirectoryTextBox.Text = _GlobalSettings.ConfigurationDirectoryLocations ?? string.Empty;

            // With no plugin environment there are no actions to list, so the combo box, grid and
            // checkbox are all disabled together through their group box.
            if (PluginEnvironment.Current == null)
            {
                ActionConfigurationGroupBox.Enabled = false;
            }
            else
            {
                ActionComboBox.Items.Clear();
                if (PluginEnvironment.Current.ActionList.Count > 0)
                {
                    string key;
                    foreach (IAction action in PluginEnvironment.Current.ActionList)
                    {
                        // Shows the action name followed by its type name, for example "Sort
                        // (Plugins.SortAction)", so actions with the same name can still be told
                        // apart.
                        key = string.Format("{0} ({1})", action.ActionName, action.GetType().FullName);
                        ActionComboBox.Items.Add(new ComboBoxItem(key, action));
                    }
                    ActionComboBox.DisplayMember = "DisplayName";
                    // The combo box is sorted, so index 0 is the first entry alphabetically.
                    // Setting the index raises SelectedIndexChanged, which loads that action into
                    // the grid.
                    ActionComboBox.SelectedIndex = 0;
                }
                ReloadActionsCheckBox.Checked = false;
                // Reloading stays unavailable until a property is actually edited.
                ReloadActionsCheckBox.Enabled = false;
            }

            _ChangedActions = new List<IAction>();
        }

        /// <summary>
        /// Invokes when the <see cref="DTE"/> instance launches the Tools => Options dialog.
        /// </summary>
        public void GetProperties(ref object propertiesObject)
        {
            // Returning null exposes no automation properties object for this page.
            propertiesObject = null;
        }

        /// <summary>
        /// Invokes when the OK button on the options dialog has been activated.
        /// </summary>
        public void OnOK()
        {
            // Runs before _GlobalSettings.Save so the new directory list is saved too. If the user
            // rejects invalid directories, the old value is kept.
            SavePluginDirectories();

            _GlobalSettings.Save();
            foreach (IAction action in _ChangedActions)
            {
                SettingsManager.Instance.Persist(action);

                // Reloading is skipped unless an edit enabled the checkbox and the user left it
                // checked.
                if (ReloadActionsCheckBox.Enabled && ReloadActionsCheckBox.Checked)
                {
                    PluginEnvironment.Current.ReloadAction(action);

                }
            }
        }

        /// <summary>
        /// Invokes when the cancel button on the options dialog has been activated.
        /// </summary>
        public void OnCancel()
        {
            // The && means no prompt appears when nothing was edited. Answering Yes saves the
            // edits anyway; the default button is No.
            if ((_ChangedActions.Count > 0) 
                &&
                MessageBox.Show(Shimmy.Properties.Resources.ConfirmAbandonChanges, Shimmy.Properties.Resources.AddInErrorMessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                OnOK();
            }
        }

        /// <summary>
        /// Invokes when the help button on the options dialog has been activated.
        /// </summary>
        public void OnHelp()
        {
            MessageBox.Show(Shimmy.Properties.Resources.ConfigurationHelpText, Shimmy.Properties.Resources.ConfigurationHelpCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        void SavePluginDirectories()
        {
            if (ValidatePluginDirectories())
            {
                _GlobalSettings.ConfigurationDirectoryLocations = PluginSourceDirectoryTextBox.Text;
            }
        }

        /// <summary>
        /// Treats the text as one directory per line; splitting on both CR and LF with empty parts
        /// removed handles CRLF endings. Each path gets 500 ms to answer, so a slow or unreachable
        /// path counts as invalid. The invalid paths are listed in a Yes/No prompt, and only Yes
        /// allows saving. Blank text always passes.
        /// </summary>
        bool ValidatePluginDirectories()
        {
            bool canSave = true;
            if (!string.IsNullOrWhiteSpace(PluginSourceDirectoryTextBox.Text))
            {
                var invalidDirectories = string.Empty;
                foreach (var directory in (PluginSourceDirectoryTextBox.Text).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!FileSystemUtils.Exists(new DirectoryInfo(directory), 500))
                    {
                        invalidDirectories += directory + Environment.NewLine;
                    }
                }

                if (invalidDirectories.Length > 0)
                {
                    var message = string.Format(Shimmy.Properties.Resources.ConfigurationInvalidDirectories, Environment.NewLine + invalidDirectories);

                    if (MessageBox.Show(message, Shimmy.Properties.Resources.AddInErrorMessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    {
                        canSave = false;
                    }
                }
            }

            return canSave;
        }

        void SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ActionComboBox.SelectedItem != null)
            {
                // The selected item is always a ComboBoxItem, because OnAfterCreated adds only
                // those.
                ActionPropertyGrid.SelectedObject = ((ComboBoxItem)ActionComboBox.SelectedItem).Action;
            }
            else
            {
                ActionPropertyGrid.SelectedObject = null;

            }
        }

        void ActionPropertyGridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Records whichever action the grid shows and checks the reload box by default, so
            // OnOK reloads it unless the user clears the box.
            _ChangedActions.Add(ActionPropertyGrid.SelectedObject as IAction);
            ReloadActionsCheckBox.Enabled = true;
            ReloadActionsCheckBox.Checked = true;
        }
    }
}
