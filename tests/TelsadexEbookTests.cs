/*
 * xUnit tests for the Telsadex.Ebook library: matching a plugin's EnabledOn list against a
 * selected element, SEConvert's parsing of booleans, sizes and points, SEStorage's semicolon
 * encoding, SEComm's calls in both directions, XML reading and writing of project data and custom
 * properties, culture sorting, and parsing of the bundled sample XML. Objects are loaded by
 * Serialize(element, false) and written by Serialize(element, true), so one method serves both
 * directions. Culture changes are undone in finally blocks because the current culture is per
 * thread and would leak into later tests.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Telsadex.Ebook;
using Telsadex.Ebook.Creator;
using Telsadex.Ebook.CustomProperties;
using Telsadex.Ebook.Interop;
using Xunit;

namespace Tests
{
    public class TelsadexEbookTests
    {
        /// <summary>
        /// Builds a plugin from an EnabledOn attribute alone: a comma list of element names, or
        /// "any".
        /// </summary>
        private static SEPlugin Plugin(string enabledOn)
        {
            var plugin = new SEPlugin();
            plugin.Serialize(new XElement("Plugin", new XAttribute("EnabledOn", enabledOn)), false);
            return plugin;
        }

        [Fact]
        public void PluginIsEnabledOnAnyOrOnADirectChildName()
        {
            var selected = XElement.Parse("<SelectedItem><Text>t</Text><Topic><Image/></Topic></SelectedItem>");

            // "any" enables anywhere; otherwise a listed name must equal, ignoring case, a direct
            // child of the selected element, so "TEXT" matches Text, while the element's own name
            // (SelectedItem) and deeper elements (Image inside Topic) do not count.
            Assert.True(Plugin("Image,any").IsEnableOn(selected));
            Assert.True(Plugin("Image,TEXT").IsEnableOn(selected));
            Assert.False(Plugin("Image,SelectedItem").IsEnableOn(selected));
        }

        [Fact]
        public void ConvertReadsBooleansAndSizes()
        {
            // "TRUE" in any case and nonzero numbers give true, "0" gives false, "yes" with
            // default true gives true, and a null attribute gives the default.
            Assert.True(SEConvert.ToBoolean("TRUE", false));
            Assert.True(SEConvert.ToBoolean("2", false));
            Assert.False(SEConvert.ToBoolean("0", true));
            Assert.True(SEConvert.ToBoolean("yes", true));
            Assert.False(SEConvert.ToBoolean((XAttribute)null, false));
            Assert.Equal(new System.Windows.Size(800, 600), SEConvert.ToSize("800,600"));
            // A size needs both parts; "800" alone throws IndexOutOfRangeException instead of
            // defaulting.
            Assert.Throws<IndexOutOfRangeException>(() => SEConvert.ToSize("800"));

            var culture = CultureInfo.CurrentCulture;
            // In de-DE the comma is the decimal separator, so reading "10.5" as 10.5 shows that
            // ToPoint does not use the current culture's separator.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new System.Windows.Point(10.5, 20), SEConvert.ToPoint("10.5,20"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StorageTextWithSemicolonsSurvivesTheRoundTrip()
        {
            string text = "Key=a;b;;c;";
            // Single, doubled and trailing semicolons must all be encoded away and restored
            // exactly.
            string encoded = SEStorage.EncodeText(text);

            Assert.DoesNotContain(";", encoded);
            Assert.Equal(text, SEStorage.DecodeText(encoded));
        }

        /// <summary>
        /// Host that SEComm calls by method name after InitSender; it records the last value and
        /// echoes it with a prefix.
        /// </summary>
        public class Host
        {
            public string Received;
            public string OnSendDataToHost(string value) { Received = value; return "host:" + value; }
        }

        [Fact]
        public void CommPassesTextBothWays()
        {
            var comm = new SEComm();
            // Before InitSender and SendDataToClient are set, a send to the host gives an empty
            // string and a send to the client gives null, not an exception.
            Assert.Equal(string.Empty, comm.SendDataToHost("early"));
            Assert.Null(comm.OnSendDataToClient("early"));

            var host = new Host();
            comm.InitSender(host, "OnSendDataToHost");
            comm.SendDataToClient = value => "client:" + value;

            Assert.Equal("host:Command=X", comm.SendDataToHost("Command=X"));
            Assert.Equal("Command=X", host.Received);
            Assert.Equal("client:hello", comm.OnSendDataToClient("hello"));
            // Naming a method the host lacks makes InitSender throw.
            Assert.ThrowsAny<Exception>(() => comm.InitSender(host, "Missing"));
        }

        [Fact]
        public void NewProjectDataIsWrittenAsElementsAttributesAndEffect()
        {
            // CultureName is written from the culture's Name, here fa-IR.
            var data = new SENewProjectData
            {
                ProjectName = "Book",
                Culture = new CultureInfo("fa-IR"),
                BuildMedia = true,
                ContentsFolders = new[]
                {
                    new SENewProjectData.ContentsFolder { PluginId = "P1", FileTypes = new[] { "pdf", "htm" }, FolderPath = "C:\\f", EffectSetId = "S1" },
                    new SENewProjectData.ContentsFolder { PluginId = "P2" }
                }
            };
            var element = new XElement("CreateProjectParam");

            data.Serialize(element, true);

            // Simple values become child elements in a fixed order, with RunProject written as
            // false though never set; each folder's PluginId, comma-joined FileTypes and
            // CreateRootTopic become attributes, FolderPath a child and EffectSetId an Effect
            // element, while the second folder, with no path, types or effect, writes only its two
            // attributes.
            Assert.Equal(
                "<CreateProjectParam><ProjectName>Book</ProjectName><CultureName>fa-IR</CultureName>" +
                "<BuildMedia>true</BuildMedia><RunProject>false</RunProject>" +
                "<ContentsFolder PluginId=\"P1\" FileTypes=\"pdf,htm\" CreateRootTopic=\"false\"><FolderPath>C:\\f</FolderPath><Effect EffectSetId=\"S1\" /></ContentsFolder>" +
                "<ContentsFolder PluginId=\"P2\" CreateRootTopic=\"false\" /></CreateProjectParam>",
                element.ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void CustomPropertiesLoadPropertiesAndItems()
        {
            // Each Property takes Name, Type and CanNull from attributes ("number" becomes Number,
            // "1" true), InitValue from a child element, and its items from Items/Item, with the
            // element text as Value.
            var properties = new SECustomProperties();
            properties.Serialize(XElement.Parse(
                "<Plugin><Properties>" +
                "<Property Name=\"Size\" Type=\"number\" CanNull=\"1\"><InitValue>12</InitValue></Property>" +
                "<Property Name=\"Align\"><Items><Item Text=\"Left\" Image=\"l.png\">L</Item><Item Text=\"Right\">R</Item></Items></Property>" +
                "</Properties></Plugin>"), false);

            var size = properties.Properties[0];
            var align = properties.Properties[1];
            Assert.Equal(2, properties.Properties.Length);
            Assert.Equal(SEPropertyType.Number, size.PropertyType);
            Assert.True(size.CanNull);
            Assert.Equal("12", size.InitValue);
            // A property with no Type attribute is Text.
            Assert.Equal(SEPropertyType.Text, align.PropertyType);
            Assert.Equal(new[] { "L", "R" }, align.Items.Select(i => i.Value));
            // An item's Image attribute becomes ImageUrl; Right has none.
            Assert.Equal("l.png", align.Items[0].ImageUrl);
        }

        [Fact]
        public void SampleLanguagesSortReaderLanguagesFirstThenByName()
        {
            // A missing AvailableInReader or AvailableInCreator attribute counts as false.
            var cultures = XDocument.Parse(LocalResource.SampleLanguagesXml).Root.Elements("Language")
                .Select(e => new SECultureInfo(e.Attribute("Name").Value,
                    SEConvert.ToBoolean(e.Attribute("AvailableInReader"), false),
                    SEConvert.ToBoolean(e.Attribute("AvailableInCreator"), false)))
                .ToList();

            // SECultureInfo's own ordering must place reader languages first, then order names
            // ignoring case in the current culture; the asserts check both without fixing any
            // particular names.
            cultures.Sort();

            Assert.NotEmpty(cultures);
            var readerFlags = cultures.Select(c => c.AvailableInReader).ToList();
            Assert.Equal(readerFlags.OrderByDescending(r => r), readerFlags);
            foreach (var group in cultures.GroupBy(c => c.AvailableInReader))
                Assert.Equal(group.Select(c => c.Name).OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase), group.Select(c => c.Name));
        }

        [Fact]
        public void SamplesParseIntoPluginsSkinsAndActions()
        {
            // Every top-level entry of each sample file is loaded through Serialize(e, false); the
            // asserts only require each to have its key value (Id, Name or LinkString) and at
            // least one plugin to be enabled on the sample selected text.
            var plugins = XDocument.Parse(LocalResource.SamplePluginXml).Root.Elements("Plugin").Select(e =>
            {
                var p = new SEPlugin();
                p.Serialize(e, false);
                return p;
            }).ToArray();
            var skins = XDocument.Parse(LocalResource.SampleSkinsXml).Root.Elements("Skin").Select(e =>
            {
                var s = new SESkin();
                s.Serialize(e, false);
                return s;
            }).ToArray();
            var actions = XDocument.Parse(LocalResource.SampleActionsXml).Root.Elements("Action").Select(e =>
            {
                var a = new SEAction();
                a.Serialize(e, false);
                return a;
            }).ToArray();
            var selected = XElement.Parse(LocalResource.SampleSelectedTextXml);

            Assert.NotEmpty(plugins);
            Assert.All(plugins, p => Assert.False(string.IsNullOrEmpty(p.Id)));
            Assert.Contains(plugins, p => p.IsEnableOn(selected));
            Assert.NotEmpty(skins);
            Assert.All(skins, s => Assert.False(string.IsNullOrEmpty(s.Name)));
            Assert.NotEmpty(actions);
            Assert.All(actions, a => Assert.False(string.IsNullOrEmpty(a.LinkString)));
        }
    }
}
