namespace Shimmy.Api.Utils
{
    using System;
    using Microsoft.VisualStudio.CommandBars;

    /// <summary>
    /// Implements a number of tasks that makes handling of the command bars easier.
    /// </summary>
    internal static class CommandBarUtils
    {
        /// <summary>
        /// If a sub menu with the same caption exists then this method will return that one, otherwise it creates a new sub menu.
        /// </summary>
        /// <param name="source">
        /// The <see cref="CommandBar"/> to search
        /// </param>
        /// <param name="caption">
        /// The caption to use for searching
        /// </param>
        /// <param name="consolidateMenus">
        /// If set to false this method will always add a new sub menu instead of searching for an existing menu first.
        /// </param>
        /// <returns>
        /// The <see cref="CommandBarPopup"/> that represents the sub menu.
        /// </returns>
        public static CommandBarPopup PrependSubMenu(CommandBar source, string caption, bool consolidateMenus = true)
        {
            // Position 1 puts the sub menu before every existing control on the bar.
            return CreateSubMenu(source, caption, 1, consolidateMenus);
        }

        /// <summary>
        /// If a sub menu with the same caption exists then this method will return that one, otherwise it creates a new sub menu.
        /// </summary>
        /// <param name="source">
        /// The <see cref="CommandBar"/> to search
        /// </param>
        /// <param name="caption">
        /// The caption to use for searching
        /// </param>
        /// <param name="consolidateMenus">
        /// If set to false this method will always add a new sub menu instead of searching for an existing menu first.
        /// </param>
        /// <returns>
        /// The <see cref="CommandBarPopup"/> that represents the sub menu.
        /// </returns>
        public static CommandBarPopup AppendSubMenu(CommandBar source, string caption, bool consolidateMenus = true)
        {
            // Count + 1 places the sub menu after the last control, since positions start at 1.
            return CreateSubMenu(source, caption, source.Controls.Count + 1, consolidateMenus);
        }

        /// <summary>
        /// This method implements the actual logic of creating a sub menu if requested.
        /// </summary>
        /// <param name="source">
        /// The <see cref="CommandBar"/> to search.
        /// </param>
        /// <param name="caption">
        /// The caption to use.
        /// </param>
        /// <param name="position">
        /// The position where the sub menu will be inserted.
        /// </param>
        /// <param name="consolidateMenus">
        /// If false the method will always insert a new sub menu regardless if a sub menu with the same caption already exists.
        /// </param>
        /// <returns>
        /// The <see cref="CommandBarPopup"/> that details the sub menu.
        /// </returns>
        private static CommandBarPopup CreateSubMenu(CommandBar source, string caption, int position, bool consolidateMenus)
        {
            // Consolidation makes repeated calls with one caption return the same sub menu instead
            // of stacking duplicates on the bar.
            if (consolidateMenus)
            {
                foreach (CommandBarControl existing in source.Controls)
                {
                    // The caption match is exact and case-sensitive, and the first match wins.
                    if (existing.Caption == caption)
                    {
                        // Any control whose caption matches is cast to a popup, so a plain button
                        // with this caption makes the cast throw.
                        return (CommandBarPopup)existing;
                    }
                }
            }

            // The final true marks the control as temporary, so it is not kept across IDE sessions
            // and has to be rebuilt on each load.
            var subMenu =
                (CommandBarPopup)
                source.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, position, true);
            // The caption is set after the add because the add call takes no caption, and later
            // lookups depend on it.
            subMenu.Caption = caption;
            return subMenu;
        }
    }
}
