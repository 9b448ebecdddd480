/*
 * Holds the Visual Studio automation objects and a string-keyed bag of shared data, passed
 * together as one context object.
 */
namespace Shimmy.Api
{
    using System.Collections.Generic;
    using EnvDTE;
    using EnvDTE80;

    public class PluginContext
    {
        public PluginContext()
        {
            // The dictionary is created once and cannot be replaced from outside, so every holder
            // of this context shares the same instance.
            this.ContextData = new Dictionary<string, object>();
        }

        public DTE2 Application { get; set; }

        public AddIn AddIn { get; set; }

        public ApplicationEvents ApplicationEvents { get; set; }

        public Dictionary<string, object> ContextData { get; private set; }
    }
}
