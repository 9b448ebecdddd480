namespace Shimmy.Api
{
    /// <summary>
    /// Generic Action interface for general items which can be added as Toolbar items or similar
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Enables/disables the Action
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Get the name of this action
        /// </summary>
        string ActionName { get; }
       
        /// <summary>
        /// Initializes this action
        /// </summary>
        /// <param name="pluginContext">The shimmy plugin context</param>
        void Initialize(PluginContext pluginContext);

        /// <summary>
        /// Unloads this action
        /// </summary>
        /// <param name="pluginContext">The shimmy plugin context</param>
        void Unload(PluginContext pluginContext);
    }
}
