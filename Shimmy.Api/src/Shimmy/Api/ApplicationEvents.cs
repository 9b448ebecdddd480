/*
 * Groups the EnvDTE event-source objects, with one settable property per event family, so they can
 * be passed around as a single object. It holds no logic, and each property is null until it is
 * set. SolutionItemsEvents has the same ProjectItemsEvents type as ProjectItemsEvents but is a
 * separate slot.
 */
using EnvDTE;

namespace Shimmy.Api
{
	public class ApplicationEvents
	{
	    public BuildEvents BuildEvents { get; set; }

		public CommandBarEvents CommandBarEvents { get; set; }

		public CommandEvents CommandEvents { get; set; }
	
		public DebuggerEvents DebuggerEvents { get; set; }
	
		public DocumentEvents DocumentEvents { get; set; }

	    public DTEEvents DteEvents { get; set; }

	    public FindEvents FindEvents { get; set; }
	
		public ProjectItemsEvents ProjectItemsEvents { get; set; }

	    public OutputWindowEvents OutputWindowEvents { get; set; }
	
		public SelectionEvents SelectionEvents { get; set; }

	    public SolutionEvents SolutionEvents { get; set; }

	    public ProjectItemsEvents SolutionItemsEvents { get; set; }

	    public TaskListEvents TaskListEvents { get; set; }
	
		public TextEditorEvents TextEditorEvents { get; set; }
	
		public WindowEvents WindowEvents { get; set; }
	}
}
