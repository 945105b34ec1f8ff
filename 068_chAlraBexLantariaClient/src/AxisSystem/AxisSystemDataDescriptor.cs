/*
 * Holds a series id and a set of dimension descriptors keyed by dimension type, and serializes
 * them to and from XML as a Curve element that contains a Dimensions list of Item elements.
 * DimensionDescriptor writes and reads the content of each Item, so the two classes must agree on
 * the inner element names. Equality and hashing depend on the series id and on the whole set of
 * dimension entries, not on their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class AxisSystemDataDescriptor : IXmlSerializable
    {
        public const string XML_ELEMENT_ROOT = "Curve";
        public const string XML_ELEMENT_DIMENSIONS = "Dimensions";
        public const string XML_ELEMENT_DIMENSIONITEM = "Item";

        public const string XML_ATTRIBUTE_SERIESID = "SeriesId";
        public const string XML_ATTRIBUTE_DIMENSIONTYPEID = "Id";

        public Guid SeriesId { get; set; }
        /// <summary>
        /// Only the constructors set this; ReadXml does not restore it, so a deserialized instance
        /// keeps the type it was constructed with.
        /// </summary>
        public AxisSystemDataDescriptorType AxisSystemDataDescriptorType { get; private set; }
        /// <summary>
        /// Keyed by each descriptor's DimensionType, so it holds at most one descriptor per type.
        /// The property is getter-only but the dictionary stays mutable, and ReadXml adds to it.
        /// </summary>
        public Dictionary<SeriesDimensionType, DimensionDescriptor> Dimensions { get; }

        public AxisSystemDataDescriptor(AxisSystemDataDescriptorType axisSystemDataDescriptorType)
        {
            AxisSystemDataDescriptorType = axisSystemDataDescriptorType;
            Dimensions = new Dictionary<SeriesDimensionType, DimensionDescriptor>();
        }

        public AxisSystemDataDescriptor(AxisSystemDataDescriptorType axisSystemDataDescriptorType, Guid seriesId, IEnumerable<DimensionDescriptor> dimensions)
        {
            AxisSystemDataDescriptorType = axisSystemDataDescriptorType;
            SeriesId = seriesId;
            // ToDictionary throws ArgumentException if two descriptors share a DimensionType.
            Dimensions = dimensions.ToDictionary(d => d.DimensionType);
        }

        public override int GetHashCode()
        {
            // Starts from the SeriesId hash and XORs in the hash of each key/value pair. XOR
            // ignores order, so equal entries inserted in a different order give the same hash.
            return Dimensions.Aggregate(SeriesId.GetHashCode(), (current, dimensionType) => current ^ dimensionType.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            var axisDescriptor = obj as AxisSystemDataDescriptor;

            if (axisDescriptor == null || !axisDescriptor.SeriesId.Equals(SeriesId) || axisDescriptor.Dimensions.Count != Dimensions.Count)
            {
                return false;
            }

            // After the count check, the objects are equal when every entry of the other
            // dictionary is found here. LINQ Contains compares whole key/value pairs, so the
            // DimensionDescriptor values are compared through their Equals override.
            return axisDescriptor.Dimensions.All(dimensionType => Dimensions.Contains(dimensionType));
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The do-while inspects the current node before advancing. It therefore works when the
        /// reader already sits on the Curve start element, and it reads on to the end of the input.
        /// Elements are matched by local name only.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Move to the first node
            do
            {
                // Look for series id
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_ELEMENT_ROOT))
                {
                    var rawSeriesId = reader.GetAttribute(XML_ATTRIBUTE_SERIESID);

                    if (string.IsNullOrEmpty(rawSeriesId))
                    {
                        throw new InvalidOperationException("The Curve element msut hava a valid SeriesId attribute");
                    }

                    // The Guid constructor throws FormatException when the attribute is not a
                    // valid GUID.
                    SeriesId = new Guid(rawSeriesId);
                }
                else

                // Look for dimensions definition
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_ELEMENT_DIMENSIONS))
                {
                    using (var descriptorReader = reader.ReadSubtree())
                    {
                        while (descriptorReader.Read())
                        {
                            if (descriptorReader.NodeType == XmlNodeType.Element && descriptorReader.LocalName.Equals(XML_ELEMENT_DIMENSIONITEM))
                            {
                                using (var dimensionReader = reader.ReadSubtree())
                                {
                                    var dimension = new DimensionDescriptor();
                                    dimension.ReadXml(dimensionReader);
                                    // Dictionary.Add throws if two items carry the same dimension
                                    // type. Entries are added to whatever the dictionary already
                                    // holds.
                                    Dimensions.Add(dimension.DimensionType, dimension);
                                }
                            }
                        }
                    }
                }
            } while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the Curve wrapper itself, which is the root element that ReadXml looks for.
            writer.WriteStartElement(XML_ELEMENT_ROOT);
            writer.WriteAttributeString(XML_ATTRIBUTE_SERIESID, SeriesId);
            writer.WriteStartElement(XML_ELEMENT_DIMENSIONS);
            foreach (var dimension in Dimensions.Values)
            {
                writer.WriteStartElement(XML_ELEMENT_DIMENSIONITEM);
                dimension.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
