/*
 * Exercises the sample plugins through the connected add-in. Each test stores action settings in
 * the registry, connects with the sample plugin folder, saves files through the DTE and checks the
 * resulting files, solution items, menu buttons or dialog texts. Dialogs.Answer closes the message
 * boxes with a chosen result and returns their texts. The last test loads the sample serializer
 * directly, without connecting.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Shimmy.Api.Config;
using Xunit;

namespace Shimmy.Tests
{
    public class Sample
    {
        /// <summary>
        /// Settings are stored under these full type names. Each save test enables the action it
        /// checks and disables the other one.
        /// </summary>
        const string DotLess = "SamplePlugin.DotLessProcessorAction";
        const string T4 = "SamplePlugin.T4ProcessorAction";

        [Theory]
        [InlineData(false, ".nav a {\n  color: #3366cc;\n}\n")]
        [InlineData(true, ".nav a{color:#3366cc}")]
        public void SavingALessFileWritesItsCssUnderIt(bool minify, string css)
        {
            // Every Setting call runs before Connect, so the values are already in the registry
            // when the plugins load.
            using (var ide = new Ide().Setting(T4, "Enabled", false).Setting(DotLess, "Enabled", true).Setting(DotLess, "MinifyOutput", minify).Setting(DotLess, "NestCssFile", true).Connect(Ide.SamplePlugin))
            {
                var less = ide.File("site.less", "@accent: #3366cc;\n.nav { a { color: @accent; } }\n");

                ide.Dte.Save(less);

                // With MinifyOutput false the CSS keeps an indented layout. With true it collapses
                // to one line. In both cases the nested rule is flattened and @accent is replaced
                // by #3366cc.
                Assert.Equal(css, File.ReadAllText(Path.ChangeExtension(less, ".css")));
                // With NestCssFile on, the generated CSS is the only child item under the .less
                // item.
                Assert.Equal("site.css", ide.Dte.Solution.Item(less).ProjectItems.Items.Single().Name);
            }
        }

        [Fact]
        public void ALessErrorIsReportedAndOtherFilesAreLeftAlone()
        {
            using (var ide = new Ide().Setting(T4, "Enabled", false).Setting(DotLess, "Enabled", true).Connect(Ide.SamplePlugin))
            {
                var broken = ide.File("broken.less", ".nav { color: @missing;\n");
                var text = ide.File("notes.txt", "plain");

                // The parse error opens a modal message box. Answering OK lets both saves finish,
                // and there must be exactly one text, naming ParseError.
                var errors = Dialogs.Answer(DialogResult.OK, () =>
                {
                    ide.Dte.Save(broken);
                    ide.Dte.Save(text);
                });

                Assert.Contains("ParseError", errors.Single());
                // Only the two written files remain, so no CSS was produced for either save.
                Assert.Equal(new[] { "broken.less", "notes.txt" }, Directory.GetFiles(ide.Dte.Solution.Folder).Select(Path.GetFileName).OrderBy(name => name));
            }
        }

        [Fact]
        public void SimpleCommandIsOnTheMenuBarUntilUnloaded()
        {
            // There is no using block here, because the test disposes the ide itself partway
            // through to check what disconnecting removes.
            var ide = new Ide().Setting("SamplePlugin.SimpleCommand", "Enabled", true).Connect(Ide.SamplePlugin);
            var menuBar = ide.Dte.Bars.get_Item("MenuBar");

            var button = menuBar.Controls.Items.Single();
            Assert.Equal("Open Plugin Directory", button.Caption);
            // The command name is the add-in's ProgId joined by a dot to the command's own name.
            Assert.Equal(ide.ProgId + ".MyCommand", button.CommandName);

            ide.Dispose();

            Assert.Empty(menuBar.Controls.Items);
            Assert.Empty(ide.Dte.Commands.Items);
        }

        [Fact]
        public void T4TemplateRunsOnAMatchingSaveWhenTheUserSaysYes()
        {
            using (var ide = new Ide().Setting(T4, "Enabled", true).Setting(DotLess, "Enabled", false).Connect(Ide.SamplePlugin))
            {
                var template = ide.File("T4CSS.tt", "<#@ template #>");
                var less = ide.File("site.less", ".a { }");

                // Saving the .less file asks one question, and answering Yes makes the custom tool
                // of T4CSS.tt run once.
                var questions = Dialogs.Answer(DialogResult.Yes, () => ide.Dte.Save(less));

                Assert.Equal("T4 Processor: Run corresponding T4 template?", questions.Single());
                Assert.Equal(1, ide.Dte.Solution.Item(template).CustomToolRuns);
            }
        }

        [Fact]
        public void StringArraySerializerRoundTripsAListAndGivesNullForEmptyText()
        {
            var serializer = (IPropertySerializer)Assembly.LoadFrom(Path.Combine(Ide.SamplePlugin, "SamplePlugin.dll")).CreateInstance("SamplePlugin.Serializers.StringArrayPropertySerializer");

            Assert.Equal(new[] { "a", "b c" }, serializer.Deserialize(serializer.Serialize(new[] { "a", "b c" })));
            // Empty text deserializes to null, not to an empty array.
            Assert.Null(serializer.Deserialize(string.Empty));
        }
    }
}
