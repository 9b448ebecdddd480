/*
 * Reads the Solution Explorer selection and writes files into a project, checking them out of
 * source control first when needed. AddFile writes new files directly and routes existing ones
 * through UpdateFile, which checks out and rewrites a file only when its content differs.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EnvDTE;

namespace Shimmy.Api.Utils
{
    public class ProjectHelper
    {
	    private readonly PluginContext _PluginContext;
		public ProjectHelper(PluginContext pluginContext)
		{
			_PluginContext = pluginContext;
		}

	    public IList<ProjectItem> GetSelectedProjectItems()
	    {
		    // This stays null, not an empty list, when the window reports no selection.
		    List<ProjectItem> selectedItems = null;

		    var hierarchy = (UIHierarchy) _PluginContext.Application.Windows.Item(Dte.Constants.vsWindowKindSolutionExplorer).Object;

		    if (hierarchy != null && (hierarchy.SelectedItems != null  &&  ((object[])hierarchy.SelectedItems).Length > 0))
		    {
			    selectedItems = new List<ProjectItem>();
			    // The selection comes as an object array; project and solution nodes are skipped.
			    foreach (UIHierarchyItem item in (object[])hierarchy.SelectedItems)
			    {
					if (item.Object is ProjectItem projectItem)
					{
						selectedItems.Add(projectItem);
					}
			    }
			}
		    

		    return selectedItems;
	    }

		public void AddFile(string fileName, string content, ProjectItems parent)
		{
			if (File.Exists(fileName))
			{
				UpdateFile(fileName, content);
			}
			else
			{
				File.WriteAllText(fileName, content);
			}

			// The file is added to the parent in both branches, even when its content was
			// unchanged.
			parent.AddFromFile(fileName);
		}

	    public bool IsFileUnderSourceControl(string fileName)
	    {
		    var sourceControl = _PluginContext.Application.SourceControl;
		    // Without a source control provider, every file counts as not under source control.
		    return sourceControl != null && sourceControl.IsItemUnderSCC(fileName);
	    }

		private void UpdateFile(string fileName, string content)
		{
			string oldContent = File.ReadAllText(fileName);
			if (oldContent != content)
			{
				CheckOut(fileName);
				File.WriteAllText(fileName, content);
			}
		}

		private void CheckOut(string fileName)
		{
			var sourceControl = _PluginContext.Application.SourceControl;
			if (IsFileUnderSourceControl(fileName) && !sourceControl.IsItemCheckedOut(fileName))
			{
				// The checkout runs on a separate task, and Wait blocks the caller until it
				// finishes, rethrowing any failure wrapped in an AggregateException.
				var t = new TaskFactory().StartNew(() => { sourceControl.CheckOutItem(fileName); });
				t.Wait();
			}

		}


    }
}
