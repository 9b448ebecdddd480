using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Shimmy.Api
{
    /// <summary>
    /// Provides the implementation and properties common to all actions.
    /// </summary>
    [InheritedExport(typeof(IAction))]
    public abstract class ActionBase : IAction
    {
        /// <summary>
        /// Initializes a new instance of the action.
        /// </summary>
        protected ActionBase()
        {
            // Actions start enabled, matching the default value declared on the property.
            Enabled = true;
        }

        /// <summary>
        /// These attributes describe the properties to a property grid; they do not change
        /// behaviour.
        /// </summary>
        [Category("Basic Settings")]
        [Description("The friendly name of the action. For reference only.")]
        public abstract string ActionName { get; }

        /// <summary>
        /// Changing this at run time has no effect until the action is reloaded.
        /// </summary>
        [DefaultValue(true)]
        [Description("Toggles this action on and off.  The action will need to be reloaded for changes to take effect")]
        [Category("Basic Settings")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Called when Visual Stduio has loaded all the actions. This action will only be called if these actions are
        /// enabled.
        /// </summary>
		/// <param name="pluginContext">The context passed in by the library used to initialize and control Shimmy.
		/// This provides current state information about where Shimmy is running</param>
        public abstract void Initialize(PluginContext pluginContext);

        /// <summary>
        /// Called when all action are unloading.
        /// </summary>
		/// <param name="pluginContext">The context passed in by the library used to initialize and control Shimmy.
		/// This provides current state information about where Shimmy is running</param>
		public abstract void Unload(PluginContext pluginContext);
    }
}
