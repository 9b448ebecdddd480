using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Shimmy.Api;
using ApplicationEvents = Shimmy.Api.ApplicationEvents;
using Shimmy.Lib;

namespace Shimmy
{
    /// <summary>
    /// Entry point for VS plugin.
    /// </summary>
    /// <remarks>
    /// For thread safety, it is essential to obtain the instance of DTE within the same thread where the interaction must be done.
    /// </remarks>
    public partial class VsEnvironmentHook : IDTExtensibility2, EnvDTE.IDTCommandTarget
    {
        private DTE2 _ApplicationObject;
        private AddIn _AddInInstance;
        private ApplicationEvents _ApplicationEvents;
        private PluginEnvironment _Environment;
        public VsEnvironmentHook()
        {
        }

        /// <summary>
        /// Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.
        /// </summary>
        /// <param term='application'>Root object of the host application.</param>
        /// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
        /// <param term='addInInst'>Object representing this Add-in.</param>
        /// <param term='custom'></param>
        public void OnConnection( object application, ext_ConnectMode connectMode, object addInInst, ref Array custom )
        {
            this._ApplicationObject = ( DTE2 )application;
            this._AddInInstance = ( AddIn )addInInst;

            // The event objects are kept in fields so the COM event sources stay referenced; if
            // they were collected, their handlers would stop firing.
            _ApplicationEvents = new ApplicationEvents
                                     {
                                         BuildEvents = _ApplicationObject.Events.BuildEvents,
                                         CommandEvents = _ApplicationObject.Events.get_CommandEvents( "{00000000-0000-0000-0000-000000000000}",0 ),
                                         DebuggerEvents = _ApplicationObject.Events.DebuggerEvents,
                                         DocumentEvents = _ApplicationObject.Events.get_DocumentEvents( null ),
                                         DteEvents = _ApplicationObject.Events.DTEEvents,
                                         FindEvents = _ApplicationObject.Events.FindEvents,
                                         OutputWindowEvents = _ApplicationObject.Events.get_OutputWindowEvents( "" ),
                                         ProjectItemsEvents = new Shimmy.Lib.Dte.ProjectItemsEventsWrapper(_ApplicationObject),
                                         SelectionEvents = _ApplicationObject.Events.SelectionEvents,
                                         SolutionEvents = _ApplicationObject.Events.SolutionEvents,
                                         SolutionItemsEvents = _ApplicationObject.Events.SolutionItemsEvents,
                                         TaskListEvents = _ApplicationObject.Events.get_TaskListEvents( "" ),
                                         TextEditorEvents = _ApplicationObject.Events.get_TextEditorEvents( null ),
                                         WindowEvents = _ApplicationObject.Events.get_WindowEvents( null )
                                     };

            // Routes errors reported through the API to a message box before any plugin can raise
            // one.
            Shimmy.Api.Utils.ErrorHandler.Handler = DefaultErrorHandler.HandleError;
            // At startup the environment is not ready yet, so Initialize waits for
            // OnStartupComplete; loads at other times initialise immediately.
            if ( connectMode != ext_ConnectMode.ext_cm_Startup )
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.
        /// </summary>
        /// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
        /// <param term='custom'></param>
        public void OnDisconnection( ext_DisconnectMode disconnectMode, ref Array custom )
        {
            this.Unload();
        }

        /// <summary>
        /// Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.
        /// </summary>
        /// <param term='custom'></param>
        public void OnAddInsUpdate( ref Array custom )
        {
        }

        /// <summary>
        /// Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.
        /// </summary>
        /// <param term='custom'></param>
        public void OnStartupComplete( ref Array custom )
        {
            this.Initialize();
        }

        /// <summary>
        /// Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.
        /// </summary>
        /// <param term='custom'></param>
        public void OnBeginShutdown( ref Array custom )
        {
        }

        /// <summary>
        /// Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated.
        /// </summary>
        /// <param term='commandName'>The name of the command to determine state for.</param>
        /// <param term='neededText'>Text that is needed for the command.</param>
        /// <param term='status'>The state of the command in the user interface.</param>
        /// <param term='commandText'>Text requested by the neededText parameter.</param>
        public void QueryStatus( string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText )
        {
			if ( _Environment != null && _Environment.CommandHandlerRegistry.ContainsKey( commandName ) )
			{
				var handlerList = _Environment.CommandHandlerRegistry[commandName];
				if ( handlerList.Count > 0 )
				{
					try
					{
						foreach ( var handler in handlerList )
						{
							var shortCommandName = commandName.Replace( _AddInInstance.ProgID + ".", string.Empty );
							handler.QueryStatus( _Environment.Context, shortCommandName, neededText, ref status, ref commandText );
						}
					}
					catch ( Exception exception )
					{
						DefaultErrorHandler.HandleError( exception, Properties.Resources.ErrorQueryingCommand );
					}
				}
			}
        }

        /// <summary>
        /// Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.
        /// </summary>
        /// <param term='commandName'>The name of the command to execute.</param>
        /// <param term='executeOption'>Describes how the command should be run.</param>
        /// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
        /// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
        /// <param term='handled'>Informs the caller if the command was handled or not.</param>
        public void Exec( string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled )
        {
			// Before Initialize, or after it failed, there is no environment and no handler.
			if ( _Environment != null && _Environment.CommandHandlerRegistry.ContainsKey( commandName ) )
			{
				var handlerList = _Environment.CommandHandlerRegistry[commandName];
				if ( handlerList.Count > 0 )
				{
					// One failing handler stops the remaining handlers for this command, and its
					// error is shown once.
					try
					{
						foreach ( var handler in handlerList )
						{
							// Handlers receive the command name without the "ProgID." prefix that
							// the host adds.
							var shortCommandName = commandName.Replace( _AddInInstance.ProgID + ".", string.Empty );
							handler.Exec( _Environment.Context, shortCommandName, executeOption, ref varIn, ref varOut, ref handled );
						}
					}
					catch ( Exception exception )
					{
						DefaultErrorHandler.HandleError( exception, string.Format( Properties.Resources.ErrorExecutingCommand, commandName, exception ) );
					}
				}
			}
        }

        private void Initialize()
        {
            try
            {
                var ctxt = new PluginContext
                               {
                                   AddIn = _AddInInstance,
                                   Application = _ApplicationObject,
                                   ApplicationEvents = _ApplicationEvents
                               };
				_Environment = new PluginEnvironment(ctxt, GlobalSettings.Load());
				_Environment.PluginImportSyncComplete += PluginImportSyncComplete;
				_Environment.Initialize();
            }
            catch ( Exception error )
            {
                // Startup failures are reported rather than thrown, so a failed initialise leaves
                // the environment possibly null, which Exec, QueryStatus and Unload allow for.
                Shimmy.Api.Utils.ErrorHandler.HandleError( error.Message, null );
            }
        }

		private void Unload()
		{
			if ( _Environment == null )
				return;
			_Environment.Unload();
			_Environment.PluginImportSyncComplete -= PluginImportSyncComplete;
		}

		private static void PluginImportSyncComplete( object sender, PluginImportEventArgs e )
		{
			ProcessNewAndUpdatedPlugins( e.Manager );
		}

        private static void ProcessNewAndUpdatedPlugins( PluginImportManager importManager )
        {
            // Updates are asked about before new plugins, and each dialog defaults to No, so
            // pressing Enter declines the file.
            var updatedPlugins = importManager.GetPendingUpdates();
            var newPlugins = importManager.GetPendingPlugins();

            if ( updatedPlugins != null && updatedPlugins.Count > 0 )
            {
                foreach ( var update in updatedPlugins )
                {
                    var filename = update.Value;
                    // The question shows the source path, while AllowPlugin receives the staged
                    // file path held in the key.
                    if ( MessageBox.Show( string.Format( Properties.Resources.UpdatedPluginFoundMessage, filename ), Properties.Resources.UpdatedPluginFoundCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
                    {
                        importManager.AllowPlugin( update.Key );
                    }
                }
            }

            if ( newPlugins != null && newPlugins.Count > 0 )
            {
                foreach ( var plugin in newPlugins )
                {
                    var filename = plugin.Value;
                    if ( MessageBox.Show( String.Format( Properties.Resources.NewPluginFoundMessage, filename ), Properties.Resources.NewPluginFoundCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
                    {
                        importManager.AllowPlugin( plugin.Key );
                    }
                }
            }
        }
    }
}
