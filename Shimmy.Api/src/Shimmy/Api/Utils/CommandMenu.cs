/*
 * Builds nested menus on a Visual Studio command bar through chained calls and can later remove
 * what it added. A stack tracks the menu being filled: SubMenu pushes the submenu it finds or
 * creates, Command adds a named command and places its button on the menu at the top, and EndMenu
 * pops back toward the root. Every command created and every submenu this instance added is
 * recorded, so Delete or Dispose can remove them. Each SubMenu call should be paired with an
 * EndMenu to return to the parent menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace Shimmy.Api.Utils
{
    public class CommandMenu : IDisposable
    {
        /// <summary>
        /// The root is pushed in the constructor and never popped, so CurrentMenu always has a menu
        /// to peek.
        /// </summary>
        private readonly Stack<CommandBar> _MenuStack;
        private readonly CommandBar _Root;
        private readonly DTE2 _Application;
        private readonly AddIn _AddIn;
        private readonly List<Command> _Commands;
        private readonly List<CommandBarPopup> _SubMenus;

        private CommandBar CurrentMenu
        {
            get { return _MenuStack.Peek(); }
        }

        public CommandMenu(CommandBar root, PluginContext context)
        {
            _Root = root;
            _Application = context.Application;
            _AddIn = context.AddIn;

            _MenuStack = new Stack<CommandBar>();
            _MenuStack.Push(_Root);
            _Commands = new List<Command>();
            _SubMenus = new List<CommandBarPopup>();
        }

        public CommandMenu SubMenu(string caption, bool append = false, bool beginGroup = false)
        {
            // Comparing the control count before and after the call is how the method tells
            // whether the utility created a new submenu.
            int controlCount = CurrentMenu.Controls.Count;
            CommandBarPopup submenu = append ? CommandBarUtils.AppendSubMenu(CurrentMenu, caption, true) : CommandBarUtils.PrependSubMenu(CurrentMenu, caption, true);
            submenu.BeginGroup = beginGroup;
            // Only a submenu this call added is recorded; an existing one it joined is not Delete's.
            if (CurrentMenu.Controls.Count > controlCount)
            {
                _SubMenus.Add(submenu);
            }
            _MenuStack.Push(submenu.CommandBar);
            return this;

        }

        public CommandMenu Command(string commandName, string caption, bool append = false, string description = null,
                            Icon icon = null, bool beginGroup = false)
        {
            object[] contextGuids = null;
            var command = _Application.Commands.AddNamedCommand(_AddIn, commandName, caption, description ?? caption,
                                                           true, 0, ref contextGuids,
                                                           (int) (vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported));
            _Commands.Add(command);

            // Position 1 puts the button first, while appending places it after the existing
            // controls, so with three controls it gets position 4.
            int position = 1;
            if (append)
            {
                position = CurrentMenu.Controls.Count + 1;
            }

            var button = (CommandBarButton)command.AddControl(CurrentMenu, position);
            if (icon != null)
            {
                button.Picture = ImageConverter.ToStdPicture(icon.ToBitmap());
            }

            button.BeginGroup = beginGroup;
            button.Caption = caption;
            return this;
        }

        public CommandMenu EndMenu()
        {
            // A stray EndMenu at the root is ignored instead of emptying the stack.
            if (_MenuStack.Count > 1)
            {
                _MenuStack.Pop();
            }
            return this;
        }

        public void Delete()
        {
            // Failures are swallowed one item at a time, so the items after a failure are still
            // removed.
            foreach (Command command in _Commands)
            {
                try
                {
                    command.Delete();
                }
                catch
                {
                }
            }
            _Commands.Clear();
            // Submenus are deleted after the commands, and only those recorded by SubMenu are
            // touched, so menus this instance only joined stay in place.
            foreach (CommandBarPopup subMenu in _SubMenus)
            {
                try
                {
                    subMenu.Delete();
                }
                catch
                {
                }
            }
            _SubMenus.Clear();
        }

        public void Dispose()
        {

            Delete();
            GC.SuppressFinalize(this);
        }
    }
}
