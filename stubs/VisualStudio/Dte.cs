// Stand-in for Visual Studio's DTE2, its event sources and the add-in object (not the real IDE):
// plain classes answered through StandIn, holding only the members the add-in and its plugins call.
using System;
using EnvDTE;

namespace VisualStudio
{
    public class Dte
    {
        public Dte(string solutionFolder)
        {
            Solution = new Solution(solutionFolder);
        }

        public Events Events { get; } = new Events();

        public Commands Commands { get; } = new Commands();

        public CommandBars Bars { get; } = new CommandBars();

        public object CommandBars => StandIn.Of<Microsoft.VisualStudio.CommandBars.CommandBars>(Bars);

        public Windows Windows { get; } = new Windows();

        public Solution Solution { get; }

        /// <summary>No source control, unless a test sets its own.</summary>
        public object SourceControl { get; set; }

        /// <summary>The user saves a document of the solution.</summary>
        public void Save(string path) => Events.DocumentEvents.Save(new Document(Solution.Item(path)));
    }

    public class AddIn
    {
        public AddIn(string progId)
        {
            ProgID = progId;
        }

        public string ProgID { get; }
    }

    public class Events
    {
        readonly object _Source = new object();

        public DocumentEvents DocumentEvents { get; } = new DocumentEvents();

        public object BuildEvents => _Source;
        public object DebuggerEvents => _Source;
        public object DTEEvents => _Source;
        public object FindEvents => _Source;
        public object SelectionEvents => _Source;
        public object SolutionEvents => _Source;
        public object SolutionItemsEvents => _Source;
        public object get_CommandEvents(string guid, int id) => _Source;
        public object get_OutputWindowEvents(string pane) => _Source;
        public object get_TaskListEvents(string filter) => _Source;
        public object get_TextEditorEvents(object textDocumentFilter) => _Source;
        public object get_WindowEvents(object windowFilter) => _Source;
        public object get_DocumentEvents(object document) => DocumentEvents;

        /// <summary>The named project-items event sources (VBProjectItemsEvents, CSharpProjectItemsEvents, ...).</summary>
        public object GetObject(string name) => StandIn.Of<ProjectItemsEvents>(_Source);
    }

    public class DocumentEvents
    {
        public event _dispDocumentEvents_DocumentSavedEventHandler DocumentSaved;

        public void Save(Document document) => DocumentSaved?.Invoke(StandIn.Of<EnvDTE.Document>(document));
    }
}
