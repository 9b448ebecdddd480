/*
 * Checks that SettingsManager writes an object's browsable properties to a registry key named
 * after its type and reads them back, with properties marked PropertySerializer going through that
 * serializer. Also checks that GlobalSettings drops blank lines from its directory list across a
 * save and a load.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Win32;
using Shimmy.Api.Config;
using Shimmy.Lib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shimmy.Tests
{
    public class Settings
    {
        /// <summary>
        /// Joins with tabs and splits on tabs only, so an element holding a space, such as "b c",
        /// stays whole.
        /// </summary>
        public class TabSerializer : IPropertySerializer
        {
            public string Serialize(object value) => string.Join("\t", (string[])value);

            public object Deserialize(string value) => value.Split('\t');
        }

        /// <summary>
        /// Reversing on both sides makes a round trip restore the text, while the stored form
        /// differs, so "abc" is kept as "cba".
        /// </summary>
        public class ReversingSerializer : IPropertySerializer
        {
            public string Serialize(object value) => new string(((string)value).Reverse().ToArray());

            public object Deserialize(string value) => new string(value.Reverse().ToArray());
        }

        public class SampleSettings
        {
            public int Count { get; set; }
            public bool Flag { get; set; }
            public string Name { get; set; }
            public DayOfWeek Day { get; set; }
            [PropertySerializer(typeof(ReversingSerializer))]
            public string Code { get; set; }
            [PropertySerializer(typeof(TabSerializer))]
            public string[] Tags { get; set; }
            /// <summary>
            /// Browsable(false) keeps this property out of persistence: no registry value is
            /// written and Restore leaves it null.
            /// </summary>
            [Browsable(false)]
            public string Hidden { get; set; }
        }

        [Fact]
        public void PersistedSettingsAreRestoredExceptHiddenOnes()
        {
            SettingsManager.Instance.Persist(new SampleSettings { Count = 7, Flag = true, Name = "x", Day = DayOfWeek.Friday, Code = "abc", Tags = new[] { "a", "b c" }, Hidden = "h" });

            var restored = SettingsManager.Instance.Restore(new SampleSettings());

            Assert.Equal(7, restored.Count);
            Assert.True(restored.Flag);
            Assert.Equal("x", restored.Name);
            Assert.Equal(DayOfWeek.Friday, restored.Day);
            Assert.Equal("abc", restored.Code);
            Assert.Equal(new[] { "a", "b c" }, restored.Tags);
            Assert.Null(restored.Hidden);
            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0\Shimmy\" + typeof(SampleSettings).FullName + @"\"))
            {
                // The stored value is the serializer's output, the elements joined by a tab.
                Assert.Equal("a\tb c", key.GetValue("Tags"));
                Assert.Null(key.GetValue("Hidden"));
            }
        }

        [Fact]
        public void DirectoryListDropsBlankLinesAndSurvivesASave()
        {
            var settings = GlobalSettings.Load();
            // Mixes a CRLF break, an empty line and a trailing LF. Both line endings split the
            // text and the empty entries are dropped, leaving two paths.
            settings.ConfigurationDirectoryLocations = "/one\r\n\r\n/two\n";
            settings.Save();

            Assert.Equal(new[] { "/one", "/two" }, GlobalSettings.Load().ConfigurationDirectories);
        }
    }
}
