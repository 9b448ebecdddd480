using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Shimmy.Api;
using Shimmy.Api.Utils;
using VisualStudio;
using Xunit;

namespace Shimmy.Tests
{
    public class Api
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own Dte over a new empty
        /// temporary folder, with only the stub's MenuBar and Standard bars and no commands.
        /// </summary>
        readonly Dte _Dte = new Dte(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);

        PluginContext Context => new PluginContext { Application = StandIn.Of<DTE2>(_Dte), AddIn = StandIn.Of<EnvDTE.AddIn>(new VisualStudio.AddIn("Plugin")) };

        static IEnumerable<string> Captions(VisualStudio.CommandBar bar) => bar.Controls.Items.Select(control => control.Caption);

        [Fact]
        public void CommandMenuJoinsSubMenusPlacesControlsAndDeletesWhatItAdded()
        {
            var bar = _Dte.Bars.get_Item("MenuBar");
            // A File popup that exists before the menu is built; SubMenu("File") must join it, not
            // add a second one, and Delete must leave it in place.
            bar.Controls.Insert(new Control { Caption = "File", CommandBar = new VisualStudio.CommandBar(null) }, 1);

            var menu = new CommandMenu(StandIn.Of<Microsoft.VisualStudio.CommandBars.CommandBar>(bar), Context)
                .SubMenu("File").EndMenu()
                .SubMenu("Tools").Command("One", "One").EndMenu()
                .SubMenu("Tools", append: true).Command("Two", "Two", append: true).EndMenu().EndMenu()
                .Command("Three", "Three")
                .SubMenu("Last", append: true, beginGroup: true);

            // Entries added without append go in at the top, so Three, added last, comes before
            // Tools, which went in before the existing File; Last was appended at the end.
            Assert.Equal(new[] { "Three", "Tools", "File", "Last" }, Captions(bar));
            // Only one Tools popup exists, so the second SubMenu("Tools") joined the first and
            // both commands sit in it.
            Assert.Equal(new[] { "One", "Two" }, Captions(bar.Controls.Items[1].CommandBar));
            Assert.True(bar.Controls.Items[3].BeginGroup);
            Assert.Equal(new[] { "Plugin.One", "Plugin.Two", "Plugin.Three" }, _Dte.Commands.Items.Select(command => command.Name));

            menu.Delete();

            Assert.Equal(new[] { "File" }, Captions(bar));
            Assert.Empty(_Dte.Commands.Items);
        }

        public class SourceControl
        {
            public List<string> CheckedOut { get; } = new List<string>();

            public string ContentAtCheckOut { get; private set; }

            public bool IsItemUnderSCC(string name) => true;

            public bool IsItemCheckedOut(string name) => CheckedOut.Contains(name);

            /// <summary>
            /// Every file counts as under source control; CheckOutItem keeps the file's text at
            /// that moment, so the test can tell that the checkout came before the write.
            /// </summary>
            public bool CheckOutItem(string name)
            {
                ContentAtCheckOut = File.ReadAllText(name);
                CheckedOut.Add(name);
                return true;
            }
        }

        [Fact]
        public void ProjectHelperGivesTheSelectionAndChecksOutOnlyChangedFilesBeforeWriting()
        {
            var sourceControl = new SourceControl();
            _Dte.SourceControl = sourceControl;
            var helper = new ProjectHelper(Context);
            Assert.Null(helper.GetSelectedProjectItems());

            var item = _Dte.Solution.Item("site.less");
            // The solution itself is selected as well, but it is no project item, so only
            // site.less is expected back.
            _Dte.Windows.Selected.Add(_Dte.Solution);
            _Dte.Windows.Selected.Add(item);
            Assert.Equal("site.less", helper.GetSelectedProjectItems().Single().Name);

            var path = Path.Combine(_Dte.Solution.Folder, "site.css");
            var parent = StandIn.Of<EnvDTE.ProjectItems>(item.ProjectItems);
            helper.AddFile(path, "one", parent);
            Assert.Equal("one", File.ReadAllText(path));
            Assert.Equal("site.css", item.ProjectItems.Items.Single().Name);

            // An old write time that any write would replace; it is still there after writing the
            // same text again, which shows that equal content is neither written nor checked out.
            var written = new System.DateTime(2020, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(path, written);
            helper.AddFile(path, "one", parent);
            Assert.Equal(written, File.GetLastWriteTimeUtc(path));
            Assert.Empty(sourceControl.CheckedOut);

            helper.AddFile(path, "two", parent);
            Assert.Equal(new[] { path }, sourceControl.CheckedOut);
            Assert.Equal("one", sourceControl.ContentAtCheckOut);
            Assert.Equal("two", File.ReadAllText(path));
        }
    }
}
