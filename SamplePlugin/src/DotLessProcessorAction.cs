/*
 * Compiles each saved document whose full path matches RegexPattern from LESS to CSS and adds the
 * CSS to the project. Initialize stores the plugin context and subscribes DocumentSaved, and
 * Unload unsubscribes it; Initialize must run first so that PluginContext is set for SaveFile. On
 * a save, Lessify reads the whole editor buffer and parses it with a lazily created parser while
 * the working directory points at the file's folder. It then renders CSS, and SaveFile hands that
 * text to ProjectHelper. Any exception from either step goes to ErrorHandler instead of escaping
 * the save event.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using dotless.Core.Parser;
using Shimmy.Api;
using Shimmy.Api.Utils;
using Document = EnvDTE.Document;
using SamplePlugin.Lib;

namespace SamplePlugin
{
    public partial class DotLessProcessorAction : ActionBase
    {
        private dotless.Core.Parser.Parser _Parser;
        protected PluginContext PluginContext { get; set; }

        public DotLessProcessorAction()
        {
            RegexPattern = @"\.less";
            Enabled = false;
            MinifyOutput = false;
            NestCssFile = true;
        }

        public override string ActionName
        {
            get { return "DotLess Processor"; }
        }

        [Description("Set to True to cause files to minified when converted")]
        [DefaultValue(false)]
        public bool MinifyOutput
        {
            get; set;
        }

        [Description("If true, the generated CSS file will be nested under the .less file - like a code-behind")]
        [DefaultValue(true)]
        public bool NestCssFile { get; set; }
        
        [DefaultValue(@"\.less")]
        [Description("The regular expression pattern to match files that will trigger this action.  Action is triggered when the document(s) are saved.")]
        public string RegexPattern { get; set; }

        private dotless.Core.Parser.Parser Parser
        {
            // Created on first use and reused for every later save.
            get { return _Parser ?? (_Parser = new dotless.Core.Parser.Parser()); }
        }

        public override void Initialize(PluginContext pluginContext)
        {
            PluginContext = pluginContext;
            PluginContext.ApplicationEvents.DocumentEvents.DocumentSaved += DocumentSaved;
        }

        public override void Unload(PluginContext pluginContext)
        {
            pluginContext.ApplicationEvents.DocumentEvents.DocumentSaved -= DocumentSaved;
        }

        private void DocumentSaved(Document document)
        {
            if (Regex.IsMatch(document.FullName, RegexPattern, RegexOptions.IgnoreCase))
            {
                // The as-cast gives null when the document's object is not a TextDocument, and
                // such documents are skipped.
                var textDocument = document.Object("") as TextDocument;
                if (textDocument != null)
                {
                    try
                    {
                        string cssText = Lessify(textDocument);
                        SaveFile(document, cssText);
                    }
                    catch (Exception e)
                    {
                        // Only the message text is passed on; the second argument is null, so the
                        // exception object is not.
                        ErrorHandler.HandleError(e.Message, null);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the CSS beside the .less file and adds it to the project, under the .less file's item
        /// when <see cref="NestCssFile"/> is set, else beside it.
        /// </summary>
        private void SaveFile(Document document, string cssText)
        {
            // For example, C:\web\site.less becomes C:\web\site.css.
            string cssFileName = Path.ChangeExtension(document.FullName, ".css");
            ProjectItems parent = NestCssFile ? document.ProjectItem.ProjectItems : document.ProjectItem.Collection;
            new ProjectHelper(PluginContext).AddFile(cssFileName, cssText, parent);
        }

        private string Lessify(TextDocument textDocument)
        {
            // Takes the text from the editor buffer, from a new edit point at the start up to the
            // end point, rather than reading the file from disk.
            string lessContent = textDocument.CreateEditPoint().GetText(textDocument.EndPoint);
            DirectoryInfo currentDirectory = new DirectoryInfo(Path.GetDirectoryName(textDocument.Parent.FullName));
            // Points the process-wide current directory at the .less file's folder until the using
            // block ends, so any relative path resolved against it while parsing refers to that
            // folder; a missing folder throws and lands in the caller's catch.
            using (var dirContext = new DirectoryContext(currentDirectory))
            {
                var ruleset = Parser.Parse(lessContent, textDocument.Parent.FullName);
                // Env.Compress follows MinifyOutput to choose compressed or normal CSS.
                return ruleset.ToCSS(new dotless.Core.Parser.Infrastructure.Env {Compress = MinifyOutput});
            }
        }
    }
}
