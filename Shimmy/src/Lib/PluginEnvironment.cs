/*
 * Holds the current plugin environment. It gathers MEF parts from the base plugin folder and from
 * local copies of each configured plugin directory, then builds the action list and a
 * command-handler lookup. Initialize sets Current and syncs each configured directory through
 * PluginImportManager, raising PluginImportSyncComplete each time. It then composes the imports,
 * registers actions and handlers, and starts the actions with their saved settings restored.
 * Unload reverses this by unloading actions, clearing both collections, dropping Context and
 * Settings, and disposing the container. Unload depends on the container that Initialize creates,
 * and after Unload the instance cannot be initialized again because Settings is null.
 */
namespace Shimmy.Lib
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.IO;
    using System.Linq;
    using Shimmy.Api;
    using Shimmy.Lib.Utils;
    using Shimmy.Properties;
    using Microsoft.Win32;
    using System;

    /// <summary>
    /// Manages the <see cref="PluginContext"/> and controls which <see cref="IAction"/>s are 
    /// imported into it for <see cref="AddIn"/> functionality.
    /// </summary>
    /// <remarks>
    /// Uses MEF <see cref="CompositionContainer"/> to find <see cref="IAction"/> and 
    /// <see cref="ICommandHandler"/> implementations to import.
    /// </remarks>
    internal class PluginEnvironment
    {
        /// <summary>
        /// MEF fills this list during ComposeParts. Each action object is created only when
        /// RegisterActions reads Lazy.Value.
        /// </summary>
        [ImportMany(typeof(IAction))]
        private IEnumerable<Lazy<IAction>> _Actions;

        [ImportMany(typeof(ICommandHandler))]
        private IEnumerable<Lazy<ICommandHandler>> _CommandHandlers;
        private CompositionContainer _Container;

        /// <summary>
        /// Set by Initialize; Configuration reads it to list actions and to reload edited ones.
        /// </summary>
        public static PluginEnvironment Current { get; private set; }

        private readonly IList<IAction> _ActionList = new List<IAction>();
        /// <summary>
        /// Maps a ProgID-qualified command name to every handler that declared it, so one command
        /// can have several handlers.
        /// </summary>
        private readonly IDictionary<string, IList<ICommandHandler>> _CommandHandlerRegistry = new Dictionary<string, IList<ICommandHandler>>();

        /// <summary>
        /// Raised once per configured directory right after its sync and before the container
        /// exists, so subscribers must attach before Initialize is called.
        /// </summary>
        public event EventHandler<PluginImportEventArgs> PluginImportSyncComplete;

        public GlobalSettings Settings { get; set; }

        public static string BasePluginDirectory
        {
            get
            {
                // For example "%APPDATA%\Shimmy\Plugins". PluginImportManager also receives this
                // path as the base for its local plugin copies.
                return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Constants.PRODUCT_NAME + "\\" + "Plugins");
            }
        }

        /// <summary>
        /// Becomes false after Unload, which clears Context.
        /// </summary>
        public bool IsLoaded { get { return Context != null; } }
        public IDictionary<string, IList<ICommandHandler>> CommandHandlerRegistry { get { return _CommandHandlerRegistry; } }
        public PluginContext Context { get; private set; }
        public IList<IAction> ActionList { get { return _ActionList; } }

        /// <summary>
        /// Instantiates a new <see cref="PluginEnvironment" /> class.
        /// </summary>
        /// <param name="context">The <see cref="PluginContext"/> whose state will be managed.</param>
        /// <param name="settings">The global settings.</param>
        public PluginEnvironment(PluginContext context, GlobalSettings settings)
        {
            Context = context;
            Settings = settings;
        }

        /// <summary>
        /// Imports parts to the <see cref="Context"/>, registers commands to the <see cref="Context"/>, and initializes all <see cref="IAction"/>s.
        /// </summary>
        public void Initialize()
        {
            // Current is assigned first, so event handlers and action code that run during
            // Initialize can already reach this instance.
            Current = this;
            var catalog = new AggregateCatalog();

            // Load Plugins within any Plugin Directories
            var basePluginsDirectory = PluginEnvironment.BasePluginDirectory;
            if (Directory.Exists(basePluginsDirectory))
            {
                // A DirectoryCatalog built from a path alone loads "*.dll" files from that folder
                // only, not from its subfolders.
                catalog.Catalogs.Add(new DirectoryCatalog(basePluginsDirectory));
            }

            if (Settings.ConfigurationDirectories != null)
            {
                foreach (var directory in Settings.ConfigurationDirectories)
                {
                    var pluginSyncManager = new PluginImportManager(directory);
                    // The sync runs before the catalog is built, so the assemblies it copies are
                    // included in this same composition.
                    pluginSyncManager.SyncDirectory();
                    OnPluginImportSyncComplete(new PluginImportEventArgs(pluginSyncManager));
                    // The local copy folder may not exist, for example when nothing was synced,
                    // and a DirectoryCatalog needs an existing folder.
                    if (pluginSyncManager.PluginPath.Exists)
                    {
                        catalog.Catalogs.Add(new DirectoryCatalog(pluginSyncManager.PluginPath.FullName, "*.dll"));
                    }
                }
            }

            _Container = new CompositionContainer(catalog);

            try
            {
                _Container.ComposeParts(this);
            }
            catch (CompositionException ce)
            {
                // A composition failure is reported and startup continues. The import fields may
                // then be unset, which is why both Register methods check for null.
                DefaultErrorHandler.HandleError(ce, ce.ToString());
            }

            // Actions must be registered before InitializeActions, which walks ActionList.
            RegisterActions();
            RegisterCommandHandlers();
            InitializeActions();
        }

        public void Unload()
        {
            UnloadActions();
            ActionList.Clear();
            CommandHandlerRegistry.Clear();
            Context = null;
            Settings = null;
            // Disposal comes last and needs the container that Initialize created.
            _Container.Dispose();
        }

        public void ReloadAction(IAction action)
        {
            // Unlike InitializeActions, exceptions from an action here are not caught and reach
            // the caller.
            action.Unload(Context);
            if (action.Enabled)
            {
                action.Initialize(Context);
            }
        }

        protected void OnPluginImportSyncComplete(PluginImportEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null call.
            EventHandler<PluginImportEventArgs> handler = PluginImportSyncComplete;
            if (handler != null) handler(this, e);
        }

        private void InitializeActions()
        {
            if (ActionList.Count > 0)
            {
                foreach (IAction action in ActionList)
                {
                    try
                    {
                        // Saved settings are restored before the Enabled check, so a stored
                        // Enabled value decides whether the action starts. The per-action try
                        // keeps one failing action from stopping the rest.
                        SettingsManager.Instance.Restore(action);
                        if (action.Enabled)
                        {
                            action.Initialize(Context);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        DefaultErrorHandler.HandleError(exception, string.Format(Resources.ErrorInitializingAction, action.ActionName, exception));
                    }
                }
            }
        }

        private void UnloadActions()
        {
            if (ActionList != null && ActionList.Count > 0)
            {
                foreach (IAction action in ActionList)
                {
                    try
                    {
                        action.Unload(Context);
                    }
                    catch (System.Exception exception)
                    {
                        DefaultErrorHandler.HandleError(exception, string.Format(Resources.ErrorUnloadingAction, action.ActionName, exception));
                    }
                }
            }
        }

        private void RegisterActions()
        {
            if (_Actions != null && _Actions.Any())
            {
                // The list is cleared only when imports exist; with none found, the existing list
                // is left as it is.
                _ActionList.Clear();

                foreach (Lazy<IAction> action in _Actions)
                {
                    _ActionList.Add(action.Value);
                }
            }
        }

        private void RegisterCommandHandlers()
        {
            if (_CommandHandlers != null && _CommandHandlers.Any())
            {
                string[] commandNames;
                string key;
                foreach (Lazy<ICommandHandler> handler in _CommandHandlers)
                {
                    commandNames = handler.Value.CommandNames;
                    foreach (string commandName in commandNames)
                    {
                        // The key is the add-in ProgID, a dot and the command name, for example
                        // "MyAddIn.Connect.Format". The registry is not cleared here, so handlers
                        // accumulate until Unload clears it.
                        key = Context.AddIn.ProgID + "." + commandName;
                        if (!CommandHandlerRegistry.ContainsKey(key))
                        {
                            CommandHandlerRegistry.Add(key, new List<ICommandHandler>());
                        }

                        CommandHandlerRegistry[key].Add(handler.Value);
                    }
                }
            }
        }

        public class Constants
        {
            public const string PRODUCT_NAME = "Shimmy";
            public const string PRODUCT_VERSION = "1.0.4";
            /// <summary>
            /// A registry key path under the Visual Studio 10.0 settings, built from the product
            /// name.
            /// </summary>
            public const string SETTINGS_REG_KEY = "SOFTWARE\\Microsoft\\VisualStudio\\10.0\\" + PRODUCT_NAME;
        }
    }

    /// <summary>
    /// Passes the PluginImportManager that just synced a directory, so subscribers can query its
    /// pending updates or new plugins.
    /// </summary>
    internal class PluginImportEventArgs : EventArgs
    {
        public PluginImportManager Manager { get; private set; }

        public PluginImportEventArgs(PluginImportManager manager)
        {
            Manager = manager;
        }
    }
}
