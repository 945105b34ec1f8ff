using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Documents.EventList;
using ch.AlraBex.Lantaria.Client.EventViewer;
using ch.AlraBex.Lantaria.Client.Filters;
using Rebex.IO.Compression;
using Xunit;

namespace Lantaria.Tests
{
    public class EventDocumentTests
    {
        [Fact]
        public void EventListSavedAndOpenedKeepsItsSettingsAndFilterAndIsUnchanged()
        {
            var definition = new EventListDefinition { Name = "Turbine 2", Autorun = true, DisplayPopup = false };
            definition.Filter.TimeRangeCriteria.Single().TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
            Assert.True(definition.HasUnsavedChanges);

            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("Project");
                definition.WriteXml(writer);
                writer.WriteElementString("Next", "");
            }
            Assert.False(definition.HasUnsavedChanges);
            var written = new XmlDocument();
            written.LoadXml(text.ToString());
            Assert.Equal(new[] { "EventList", "Next" }, written.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
            Assert.NotNull(written.DocumentElement.FirstChild.SelectSingleNode("EventFilter"));

            var loaded = new EventListDefinition();
            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                loaded.ReadXml(reader);
            }

            Assert.Equal("Turbine 2", loaded.Name);
            Assert.True(loaded.Autorun);
            Assert.False(loaded.DisplayPopup);
            Assert.False(loaded.HasUnsavedChanges);
            Assert.True(loaded.Filter.ValidateFilter(out TimeRangeSelectionMode? mode));
            Assert.Equal(TimeRangeSelectionMode.Historical, mode);
        }

        [Fact]
        public void EventViewerProject10ItemGetsTheConfigurationOfItsMappingFile()
        {
            const string mapping =
                "<ConfigurationMapping><Map><Sender><Input value=\"MPPro-1\" /><Channel><Output><Ids>" +
                "<Input value=\"3\" /><Id value=\"5\" /></Ids></Output></Channel></Sender></Map></ConfigurationMapping>";
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                using (var zipArchive = new ZipArchive(path, ArchiveOpenMode.Create))
                {
                    ArchiveHelper.AddFile(zipArchive, new MemoryStream(Encoding.UTF8.GetBytes(mapping)), @"\Content\configurationMapping.xml");
                    var project = new MemoryStream(Encoding.UTF8.GetBytes("<EventViewerProject><DataInterfaces><Item ConfigurationId=\"5\" /></DataInterfaces></EventViewerProject>"));
                    var converted = EventViewerCoreProject.FileVersionConverters.Single().Convert(zipArchive, project);

                    converted.Position = 0;
                    var document = new XmlDocument();
                    document.Load(converted);
                    Assert.Equal("MPPro-1".ConvertToGuid(3).ToString(), document.SelectSingleNode("//Item/@ConfigurationId").Value);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
