// Stand-in for Visual Studio's solution, project items, documents and solution explorer (not the
// real IDE): plain classes over a folder on disk, answered through StandIn, holding only the members
// the add-in and its plugins call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using VSLangProj;

namespace VisualStudio
{
    /// <summary>A solution whose files are those of a folder, each a project item at the top until it is nested.</summary>
    public class Solution
    {
        readonly Dictionary<string, ProjectItem> _Items = new Dictionary<string, ProjectItem>();

        public Solution(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Items = new ProjectItems(this, null);
        }

        public string Folder { get; }

        public ProjectItems Items { get; }

        /// <summary>The project item of a file, by path or by name relative to the solution folder.</summary>
        public ProjectItem Item(string path)
        {
            path = Path.GetFullPath(Path.Combine(Folder, path));
            if (!_Items.TryGetValue(path, out var item))
            {
                _Items[path] = item = new ProjectItem(this, path);
                Items.Items.Add(item);
            }

            return item;
        }

        public ProjectItem FindProjectItem(string fileName)
        {
            var path = Directory.EnumerateFiles(Folder, Path.GetFileName(fileName), SearchOption.AllDirectories).FirstOrDefault();
            return path == null ? null : Item(path);
        }
    }

    public class ProjectItem
    {
        public ProjectItem(Solution solution, string path)
        {
            Path = path;
            ProjectItems = new ProjectItems(solution, this);
            Collection = solution.Items;
        }

        public string Path { get; }

        public string Name => System.IO.Path.GetFileName(Path);

        public ProjectItems ProjectItems { get; }

        public ProjectItems Collection { get; set; }

        public int CustomToolRuns { get; private set; }

        public object Object => StandIn.Of<VSProjectItem>(this);

        public void RunCustomTool()
        {
            CustomToolRuns++;
            Console.WriteLine("Custom tool run for " + Name);
        }
    }

    public class ProjectItems
    {
        readonly Solution _Solution;

        public ProjectItems(Solution solution, ProjectItem parent)
        {
            _Solution = solution;
            Parent = parent;
        }

        public ProjectItem Parent { get; }

        public List<ProjectItem> Items { get; } = new List<ProjectItem>();

        public ProjectItem AddFromFile(string fileName)
        {
            var item = _Solution.Item(fileName);
            item.Collection.Items.Remove(item);
            Items.Add(item);
            item.Collection = this;
            Console.WriteLine("Added " + item.Name + (Parent == null ? " to the solution" : " under " + Parent.Name));
            return item;
        }
    }

    public class Document
    {
        public Document(ProjectItem projectItem)
        {
            ProjectItem = projectItem;
        }

        public ProjectItem ProjectItem { get; }

        public string FullName => ProjectItem.Path;

        public string Name => ProjectItem.Name;

        public object Object(string modelKind) => StandIn.Of<TextDocument>(this);

        public Document Parent => this;

        public TextPoint EndPoint => new TextPoint(this, File.ReadAllText(FullName).Length);

        public TextPoint CreateEditPoint(object textPoint) => new TextPoint(this, 0);
    }

    /// <summary>A text point or edit point: an offset in the document's file.</summary>
    public class TextPoint
    {
        readonly Document _Document;
        readonly int _Offset;

        public TextPoint(Document document, int offset)
        {
            _Document = document;
            _Offset = offset;
        }

        public string GetText(object point) =>
            File.ReadAllText(_Document.FullName).Substring(_Offset, StandIn.Unwrap<TextPoint>(point)._Offset - _Offset);
    }

    public class Windows
    {
        public const string SolutionExplorer = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}";

        /// <summary>The nodes selected in the solution explorer: project items or the solution.</summary>
        public List<object> Selected { get; } = new List<object>();

        public Windows Item(object index) => (string)index == SolutionExplorer ? this : throw new ArgumentException("No window " + index);

        public object Object => StandIn.Of<UIHierarchy>(this);

        /// <summary>An object array, as the IDE gives it.</summary>
        public object SelectedItems => Selected.Select(item => (object)StandIn.Of<UIHierarchyItem>(new HierarchyItem(item))).ToArray();
    }

    public class HierarchyItem
    {
        readonly object _Item;

        public HierarchyItem(object item)
        {
            _Item = item;
        }

        /// <summary>A project item, or the plain solution, which is no project item.</summary>
        public object Object => _Item is ProjectItem item ? StandIn.Of<EnvDTE.ProjectItem>(item) : _Item;
    }
}
