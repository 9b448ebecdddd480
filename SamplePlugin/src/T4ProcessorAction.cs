/*
 * On each save whose document name matches RegexPattern, offers to rerun a named T4 template by
 * running the custom tool of its project item. Initialize keeps the DTE application and subscribes
 * DocumentSaved, and Unload unsubscribes it; the handler uses Application, so Initialize must run
 * first. The template is found by name through the solution. The user then gets a Yes/No/Cancel
 * box, and only Yes runs the tool. Failures are reported through ErrorHandler.
 */
using System;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Shimmy.Api;
using Shimmy.Api.Utils;
using VSLangProj;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace SamplePlugin
{
    public class T4ProcessorAction : ActionBase
    {
        public T4ProcessorAction()
        {
            T4TemplateName = "T4CSS.tt";
            RegexPattern = @"\.less";
            Enabled = false;
        }

        protected DTE2 Application{ get; set; }

        public override string ActionName
        {
            get { return "T4 Processor"; }
        }

        [Description("The name of the T4 template (e.g., T4CSS.tt)")]
        public string T4TemplateName { get; set; }
        [Description("The regular expression pattern to match files that will trigger this action.  Action is triggered when the document(s) are saved.")]
        public string RegexPattern { get; set; }

        public override void Initialize(PluginContext pluginContext)
        {
            Application = pluginContext.Application;
            pluginContext.ApplicationEvents.DocumentEvents.DocumentSaved += DocumentSaved;
        }

        public override void Unload(PluginContext pluginContext)
        {
            pluginContext.ApplicationEvents.DocumentEvents.DocumentSaved -= DocumentSaved;
        }

        private void DocumentSaved(Document document)
        {
            // This tests Document.Name, the file name without its folder, unlike the full path
            // used by DotLessProcessorAction, so the pattern cannot select files by directory.
            if (Regex.IsMatch(document.Name, RegexPattern, RegexOptions.IgnoreCase))
            {
                try
                {
                    // Looks the template up by name across the whole solution; a missing or
                    // non-project item yields null and no prompt is shown.
                    var item = Application.Solution.FindProjectItem(T4TemplateName)?.Object as VSProjectItem;
                    if (item != null && MessageBox.Show("Run corresponding T4 template?", ActionName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Runs the template's own custom tool, which regenerates the template's
                        // output; nothing is run on the saved document itself.
                        item.RunCustomTool();
                    }
                }
                catch (Exception e)
                {
                    // Concatenating e puts its type, message and stack trace into the text, and
                    // the exception is passed along as well.
                    ErrorHandler.HandleError("Error running T4 template: " + e, e);
                }
            }
        }
    }
}
