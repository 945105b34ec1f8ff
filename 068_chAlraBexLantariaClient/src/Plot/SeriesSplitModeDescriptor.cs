/*
 * An abstract base for series split modes that declares the baseline and split flags, equality and
 * XML serialization. It also provides shared helpers that write and read a list of time range
 * descriptors. Writing emits a TimeRangeDescriptors element holding one TimeRangeDescriptorItem
 * per range, each containing whatever that range writes. Reading walks the same structure and
 * picks the concrete range type from the name of each item's first child element.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class SeriesSplitModeDescriptor : ISeriesSplitModeDescriptor
    {
        #region Constants

        private const string XML_ELEMENT_TIME_RANGE_DESCRIPTORS = "TimeRangeDescriptors";
        private const string XML_ELEMENT_TIME_RANGE_DESCRIPTOR_ITEM = "TimeRangeDescriptorItem";

        #endregion Constants

        #region Interfaces

        #region ISeriesSplitModeDescriptor

        public abstract bool SupportBaseline { get; }
        public abstract bool AreDataSplit { get; }

        #endregion ISeriesSplitModeDescriptor

        #region IEquatable<ISeriesSplitModeDescriptor>

        public abstract bool Equals(ISeriesSplitModeDescriptor? other);

        #endregion IEquatable<ISeriesSplitModeDescriptor>

        #region IXmlSerializable

        public XmlSchema? GetSchema()
        {
            // Returns no schema, as IXmlSerializable implementations conventionally do.
            return null;
        }

        public abstract void ReadXml(XmlReader reader);

        public abstract void WriteXml(XmlWriter writer);

        #endregion IXmlSerializable

        #endregion Interfaces

        #region Methods

        /// <summary>
        /// A single Read must move the reader onto the TimeRangeDescriptors element, for example
        /// from the subclass's wrapping element. If that node is anything else, an empty list is
        /// returned without reading further.
        /// </summary>
        protected static IEnumerable<ITimeRangeDescriptor> ReadTimeRangeDescriptors(XmlReader reader)
        {
            reader.Read();
            var list = new List<ITimeRangeDescriptor>();
            if (reader.NodeType == XmlNodeType.Element
                && reader.LocalName == XML_ELEMENT_TIME_RANGE_DESCRIPTORS)
            {
                // Reading through a subtree keeps this loop from running past the end of the
                // TimeRangeDescriptors element.
                using var inner = reader.ReadSubtree();
                // The first Read lands on the TimeRangeDescriptors element itself, and each later
                // Read walks its descendants. Only item elements are acted on.
                inner.Read();
                while (inner.Read())
                {
                    if (inner.NodeType == XmlNodeType.Element && inner.LocalName == XML_ELEMENT_TIME_RANGE_DESCRIPTOR_ITEM)
                    {
                        // Each item gets its own subtree reader, so a range's ReadXml cannot move
                        // beyond its item. Disposing that reader leaves the outer reader at the
                        // item's end.
                        using var innerInner = inner.ReadSubtree();
                        // The first Read reaches the item element and the second reaches its first
                        // child, whose local name selects the concrete descriptor type.
                        innerInner.Read();
                        innerInner.Read();
                        ITimeRangeDescriptor timeRangeDescriptor;
                        switch (innerInner.LocalName)
                        {
                            case MachineStateTimeRangeDescriptor.XML_ELEMENT_MACHINE_STATE_TIME_RANGE_DESCRIPTOR:
                                timeRangeDescriptor = new MachineStateTimeRangeDescriptor();
                                break;
                            case AlarmStateTimeRangeDescriptor.XML_ELEMENT_ALARM_STATE_TIME_RANGE_DESCRIPTOR:
                                timeRangeDescriptor = new AlarmStateTimeRangeDescriptor();
                                break;
                            case CustomTimeRangeDescriptor.XML_ELEMENT_CUSTOM_TIME_RANGE_DESCRIPTOR:
                                timeRangeDescriptor = new CustomTimeRangeDescriptor();
                                break;
                            case EmptyTimeRangeDescriptor.XML_ELEMENT_EMPTY_TIME_RANGE_DESCRIPTOR:
                                timeRangeDescriptor = new EmptyTimeRangeDescriptor();
                                break;
                            default:
                                // An unrecognised element name aborts the whole read with
                                // NotSupportedException, and no partial list is returned.
                                throw new NotSupportedException("Unknown time range type");
                        }
                        // The new descriptor reads from the item subtree while the reader is
                        // positioned on its own element.
                        timeRangeDescriptor.ReadXml(innerInner);
                        list.Add(timeRangeDescriptor);
                    }
                }
            }
            return list;
        }

        protected static void WriteTimeRangeDescriptors(XmlWriter writer, IEnumerable<ITimeRangeDescriptor> timeRangeDescriptors)
        {
            // An empty sequence writes an empty TimeRangeDescriptors element, which
            // ReadTimeRangeDescriptors turns back into an empty list.
            writer.WriteStartElement(XML_ELEMENT_TIME_RANGE_DESCRIPTORS);
            foreach (var timeRange in timeRangeDescriptors)
            {
                writer.WriteStartElement(XML_ELEMENT_TIME_RANGE_DESCRIPTOR_ITEM);
                timeRange.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion Methods
    }
}
