namespace Shimmy.Api
{
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using EnvDTE;

    /// <summary>
    /// This class is implemented and used when an action implements a command in Visual Studio.
    /// </summary>
    [InheritedExport(typeof(ICommandHandler))]
    public abstract class CommandActionBase : ActionBase, ICommandHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandActionBase"/> class.
        /// </summary>
        protected CommandActionBase()
        {
            // Commands start enabled, so a subclass turns one off only by setting Enabled itself.
            Enabled = true;
        }

        /// <summary>
        /// Gets the name of the command(s) the implementation wants to register in Visual Studio.
        /// </summary>
        [Browsable(false)]
        public abstract string[] CommandNames { get; }

        /// <summary>
        /// Called by Visual Studio to get the internal state of the command.
        /// </summary>
        /// <param name="pluginContext">
        /// The <see cref="PluginContext"/> containing the Visual Studio context.
        /// </param>
        /// <param name="commandName">
        /// The name of the command whose state is to be obtained.
        /// </param>
        /// <param name="neededText">
        /// Value that determines if the action wants you to return its <paramref name="status"/> or <paramref name="commandText"/>.
        /// </param>
        /// <param name="status">
        /// The current state of the action.
        /// </param>
        /// <param name="commandText">
        /// The command text to use when querying the caption or status.
        /// </param>
        public abstract void QueryStatus(PluginContext pluginContext, string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText);

        /// <summary>
        /// Called by Visual Studio to execute the command when the user invokes the command from the user interface.
        /// </summary>
        /// <param name="pluginContext">
        /// The <see cref="PluginContext"/> containing the Visual Studio context.
        /// </param>
        /// <param name="commandName">
        /// The name of the command(s) the implementation wants to execute.
        /// </param>
        /// <param name="executeOption">
        /// The execution option to apply.
        /// </param>
        /// <param name="varIn">
        /// Pointer to a UINT64 holding a VARIANT before command is shown. Can be 0.
        /// </param>
        /// <param name="varOut">
        /// Pointer to a UINT64 holding a VARIANT after command has completed. Can be 0.
        /// </param>
        /// <param name="handled">
        /// Set to true to indicate the command was handled by the action; otherwise, false.
        /// </param>
        public abstract void Exec(PluginContext pluginContext, string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled);
    }
}
