/*
 * Actions that record what the host does to them. GreetingAction keeps the Greeting value it held
 * when Initialize ran and flags Unload. DisabledAction reuses that behaviour under another action
 * name. EchoCommand logs each QueryStatus and Exec call by command name and throws for the "Fail"
 * command.
 */
using System;
using System.Collections.Generic;
using EnvDTE;
using Shimmy.Api;

namespace Shimmy.Tests
{
    // Plugins that the add-in loads from the local plugins folder in the tests.

    public class GreetingAction : ActionBase
    {
        public override string ActionName => "Greeting";

        public string Greeting { get; set; }

        public string Initialized { get; private set; }

        public bool Unloaded { get; private set; }

        /// <summary>
        /// Captures Greeting at Initialize time, so a test can tell whether the setting was applied
        /// before initialization.
        /// </summary>
        public override void Initialize(PluginContext pluginContext) => Initialized = Greeting;

        public override void Unload(PluginContext pluginContext) => Unloaded = true;
    }

    public class DisabledAction : GreetingAction
    {
        public override string ActionName => "Disabled";
    }

    public class EchoCommand : CommandActionBase
    {
        public override string ActionName => "Echo";

        /// <summary>
        /// Calls for "Fail" throw from both QueryStatus and Exec, while "Echo" completes.
        /// </summary>
        public override string[] CommandNames => new[] { "Echo", "Fail" };

        public List<string> Calls { get; } = new List<string>();

        public override void Initialize(PluginContext pluginContext)
        {
        }

        public override void Unload(PluginContext pluginContext)
        {
        }

        public override void QueryStatus(PluginContext pluginContext, string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            // The call is logged before Fail can throw, so a failing command still appears in
            // Calls. The status is set only when no exception is thrown, as is handled in Exec.
            Calls.Add("QueryStatus " + commandName);
            Fail(commandName);
            status = vsCommandStatus.vsCommandStatusEnabled;
        }

        public override void Exec(PluginContext pluginContext, string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            Calls.Add("Exec " + commandName);
            Fail(commandName);
            handled = true;
        }

        static void Fail(string commandName)
        {
            if (commandName == "Fail")
            {
                throw new InvalidOperationException("failed");
            }
        }
    }
}
