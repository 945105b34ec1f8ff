/*
 * A split mode that leaves data unsplit and always supports a baseline. It carries time ranges
 * that it writes to and reads from XML through the base-class helpers inside its own wrapping
 * element. Any two instances compare equal, whatever their time ranges.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

// ReSharper disable PossibleMultipleEnumeration

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class DataEntitySplitModeDescriptor : SeriesSplitModeDescriptor
    {
        internal const string XML_ELEMENT_DATA_ENTITY_SPLIT_MODE_DESCRIPTOR = "DataEntitySplitModeDescriptor";
        public override bool SupportBaseline => true;

        public override bool AreDataSplit => false;

        public ITimeRangeDescriptor[] TimeRangeDescriptors { get; private set; }

        /// <summary>
        /// Ranges are sorted by BeginTimestamp here, but not when read back in ReadXml, which keeps
        /// the order found in the file.
        /// </summary>
        public DataEntitySplitModeDescriptor(IEnumerable<ITimeRangeDescriptor> timeRangeDescriptors)
        {
            TimeRangeDescriptors = timeRangeDescriptors
                                   .OrderBy(t => t.BeginTimestamp)
                                   .ToArray();
        }

        public DataEntitySplitModeDescriptor()
        {
            // The parameterless constructor starts with an empty array, so TimeRangeDescriptors is
            // never null before ReadXml.
            TimeRangeDescriptors = Array.Empty<ITimeRangeDescriptor>();
        }

        public override bool Equals(ISeriesSplitModeDescriptor? other)
        {
            // Equality checks only the type, ignoring TimeRangeDescriptors.
            return other is DataEntitySplitModeDescriptor;
        }

        public override void ReadXml(XmlReader reader)
        {
            TimeRangeDescriptors = ReadTimeRangeDescriptors(reader)
                .ToArray();
        }

        public override void WriteXml(XmlWriter writer)
        {
            // The ranges are nested inside this element, and the base reader expects to step into
            // them with a single Read.
            writer.WriteStartElement(XML_ELEMENT_DATA_ENTITY_SPLIT_MODE_DESCRIPTOR);
            WriteTimeRangeDescriptors(writer, TimeRangeDescriptors);
            writer.WriteEndElement();
        }
    }
}
