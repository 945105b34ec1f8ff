using System;
using System.IO;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Documents.EventList;
using ch.AlraBex.Lantaria.Client.Filters;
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
            }
            Assert.False(definition.HasUnsavedChanges);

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
    }
}
