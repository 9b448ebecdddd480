namespace Shimmy.Api.Utils
{
    using EnvDTE80;
    using Microsoft.VisualStudio.CommandBars;

    /// <summary>
    /// Finds the IDE's command bars by name; <see cref="CommandBarNames"/> holds the names.
    /// </summary>
    public static class CommandBars
    {
        /// <summary>
        /// Gets the command bar with the specified name.
        /// </summary>
        /// <param name="application">The IDE whose command bars are searched.</param>
        /// <param name="name">The name of the command bar, for example <see cref="CommandBarNames.MenuBar"/>.</param>
        /// <returns>The <see cref="CommandBar"/> with that name.</returns>
        public static CommandBar GetCommandBar(DTE2 application, string name)
        {
            return ((Microsoft.VisualStudio.CommandBars.CommandBars)application.CommandBars)[name];
        }
    }
}
