// Stand-in for Visual Studio's named commands and command bars (not the real IDE): plain classes
// answered through StandIn, holding only the members the add-in and its plugins call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.CommandBars;

namespace VisualStudio
{
    public class Commands
    {
        public List<Command> Items { get; } = new List<Command>();

        /// <summary>
        /// Keeps only the full name: buttonText, tooltip, bitmap, contextGuids and disabledFlags
        /// are ignored, and a name already added is added again, whereas Visual Studio keeps those
        /// settings with the command and throws on a duplicate name.
        /// </summary>
        public Command AddNamedCommand(object addIn, string name, string buttonText, string tooltip, bool msoButton, int bitmap, ref object[] contextGuids, int disabledFlags)
        {
            var command = new Command(this, StandIn.Unwrap<AddIn>(addIn).ProgID + "." + name);
            Items.Add(command);
            return command;
        }
    }

    public class Command
    {
        readonly Commands _Commands;
        readonly List<Control> _Controls = new List<Control>();

        public Command(Commands commands, string name)
        {
            _Commands = commands;
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The new button gets no caption here, unlike Visual Studio, which shows the command's
        /// button text on it.
        /// </summary>
        public object AddControl(object owner, int position)
        {
            var control = StandIn.Unwrap<CommandBar>(owner).Controls.Insert(new Control { CommandName = Name }, position);
            _Controls.Add(control);
            return StandIn.Of<CommandBarButton>(control);
        }

        /// <summary>Removes the command and its controls.</summary>
        public void Delete()
        {
            _Controls.ForEach(control => control.Delete(null));
            _Commands.Items.Remove(this);
        }
    }

    public class CommandBars
    {
        public List<CommandBar> Items { get; } = new List<CommandBar> { new CommandBar("MenuBar"), new CommandBar("Standard") };

        public CommandBar get_Item(object index) => Items.FirstOrDefault(bar => bar.Name == (string)index) ?? throw new ArgumentException("No command bar " + index);

        /// <summary>Writes the bars and their controls as a tree.</summary>
        public void Print(TextWriter writer) => Items.ForEach(bar => bar.Print(writer, ""));
    }

    public class CommandBar
    {
        public CommandBar(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public CommandBarControls Controls { get; } = new CommandBarControls();

        public void Print(TextWriter writer, string indent)
        {
            writer.WriteLine(indent + Name);
            foreach (var control in Controls.Items)
            {
                writer.WriteLine(indent + "  " + (control.BeginGroup ? "---- " : "") + control.Caption + (control.CommandName == null ? "" : " [" + control.CommandName + "]"));
                if (control.CommandBar != null)
                {
                    control.CommandBar.Print(writer, indent + "    ");
                }
            }
        }
    }

    public class CommandBarControls
    {
        public List<Control> Items { get; } = new List<Control>();

        public int Count => Items.Count;

        public System.Collections.IEnumerator GetEnumerator() => Items.Select(StandIn.Of<CommandBarControl>).ToList().GetEnumerator();

        /// <summary>Adds a control; only popups are added this way, buttons come from Command.AddControl.</summary>
        public Control Add(object type, object id, object parameter, object before, object temporary) =>
            Insert(new Control { CommandBar = (MsoControlType)type == MsoControlType.msoControlPopup ? new CommandBar(null) : null }, before is int position ? position : Count + 1);

        /// <summary>Inserts at a 1-based position; past the end appends.</summary>
        public Control Insert(Control control, int position)
        {
            control.Parent = this;
            Items.Insert(Math.Max(0, Math.Min(position - 1, Count)), control);
            return control;
        }
    }

    /// <summary>A button or, with a CommandBar of its own, a popup.</summary>
    public class Control
    {
        public string Caption { get; set; }

        public bool BeginGroup { get; set; }

        public CommandBar CommandBar { get; set; }

        public string CommandName { get; set; }

        public CommandBarControls Parent { get; set; }

        public void Delete(object temporary) => Parent.Items.Remove(this);
    }
}
