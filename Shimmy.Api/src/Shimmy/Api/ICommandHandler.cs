namespace Shimmy.Api
{
    using System.ComponentModel;

    /// <summary>
    /// A handler for replacing Visual Studio commands
    /// </summary>
    public interface ICommandHandler
    {
        /// <summary>
        /// Gets a list of commands
        /// </summary>
        /// <value>
        /// The names of the commands
        /// </value>
        [Browsable(false)]
        string[] CommandNames { get; }

        /// <summary>
        /// Queries the status.
        /// </summary>
        /// <param name="pluginContext">The shimmy plugin context.</param>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="neededText">The needed text.</param>
        /// <param name="status">The status.</param>
        /// <param name="commandText">The command text.</param>
        void QueryStatus(PluginContext pluginContext, string commandName, EnvDTE.vsCommandStatusTextWanted neededText, ref EnvDTE.vsCommandStatus status, ref object commandText);

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="pluginContext">The shimmy plugin context.</param>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="executeOption">The execute option.</param>
        /// <param name="varIn">The var in.</param>
        /// <param name="varOut">The var out.</param>
        /// <param name="handled">Whether the command is handled.</param>
        void Exec(PluginContext pluginContext, string commandName, EnvDTE.vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled);
    }
}
