namespace Shimmy
{
    partial class Configuration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            this.ActionComboBox = new System.Windows.Forms.ComboBox();
            this.ActionConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.ReloadActionsCheckBox = new System.Windows.Forms.CheckBox();
            this.ActionPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.PluginSourceLabel = new System.Windows.Forms.Label();
            this.PluginSourceDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.ActionConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ActionComboBox
            // 
            this.ActionComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ActionComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ActionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ActionComboBox, "ActionComboBox");
            this.ActionComboBox.Name = "ActionComboBox";
            this.ActionComboBox.Sorted = true;
            this.ActionComboBox.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // ActionConfigurationGroupBox
            // 
            this.ActionConfigurationGroupBox.Controls.Add(this.ReloadActionsCheckBox);
            this.ActionConfigurationGroupBox.Controls.Add(this.ActionPropertyGrid);
            this.ActionConfigurationGroupBox.Controls.Add(this.ActionComboBox);
            resources.ApplyResources(this.ActionConfigurationGroupBox, "ActionConfigurationGroupBox");
            this.ActionConfigurationGroupBox.Name = "ActionConfigurationGroupBox";
            this.ActionConfigurationGroupBox.TabStop = false;
            // 
            // ReloadActionsCheckBox
            // 
            resources.ApplyResources(this.ReloadActionsCheckBox, "ReloadActionsCheckBox");
            this.ReloadActionsCheckBox.Name = "ReloadActionsCheckBox";
            this.ReloadActionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // ActionPropertyGrid
            // 
            resources.ApplyResources(this.ActionPropertyGrid, "ActionPropertyGrid");
            this.ActionPropertyGrid.Name = "ActionPropertyGrid";
            this.ActionPropertyGrid.ToolbarVisible = false;
            this.ActionPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ActionPropertyGridPropertyValueChanged);
            // 
            // PluginSourceLabel
            // 
            resources.ApplyResources(this.PluginSourceLabel, "PluginSourceLabel");
            this.PluginSourceLabel.Name = "PluginSourceLabel";
            // 
            // PluginSourceDirectoryTextBox
            // 
            this.PluginSourceDirectoryTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.PluginSourceDirectoryTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            resources.ApplyResources(this.PluginSourceDirectoryTextBox, "PluginSourceDirectoryTextBox");
            this.PluginSourceDirectoryTextBox.Name = "PluginSourceDirectoryTextBox";
            // 
            // Configuration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PluginSourceLabel);
            this.Controls.Add(this.PluginSourceDirectoryTextBox);
            this.Controls.Add(this.ActionConfigurationGroupBox);
            this.MaximumSize = new System.Drawing.Size(460, 350);
            this.MinimumSize = new System.Drawing.Size(460, 310);
            this.Name = "Configuration";
            this.ActionConfigurationGroupBox.ResumeLayout(false);
            this.ActionConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox ActionComboBox;
        private System.Windows.Forms.GroupBox ActionConfigurationGroupBox;
        private System.Windows.Forms.CheckBox ReloadActionsCheckBox;
        private System.Windows.Forms.PropertyGrid ActionPropertyGrid;
        private System.Windows.Forms.Label PluginSourceLabel;
        private System.Windows.Forms.TextBox PluginSourceDirectoryTextBox;
    }
}
