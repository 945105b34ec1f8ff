/*
 * Pairs a series dimension type with an axis GUID. The pair is serialized as a Dimension element
 * with an AxisIdentifier attribute and a nested DimensionType element whose Id attribute holds the
 * type's GUID. AxisSystemDataDescriptor compares its dimension sets through this class's Equals
 * and reads and writes each Item through ReadXml and WriteXml.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class DimensionDescriptor : IXmlSerializable
    {
        private const string XML_ELEMENT_ROOT = "Dimension";

        public const string XML_ELEMENT_DIMENSIONTYPE = "DimensionType";

        private const string XML_ATTRIBUTE_AXISIDENTIFIER = "AxisIdentifier";

        public const string XML_ATTRIBUTE_DIMENSIONTYPEID = "Id";

        public SeriesDimensionType DimensionType { get; set; }
        public Guid AxisIdentifier { get; set; }

        /// <summary>
        /// Parameterless so that ReadXml can fill an empty instance, which is how
        /// AxisSystemDataDescriptor reads each Item.
        /// </summary>
        public DimensionDescriptor()
        {
        }

        public DimensionDescriptor(SeriesDimensionType dimensionType, Guid axisIdentifier)
        {
            DimensionType = dimensionType;
            AxisIdentifier = axisIdentifier;
        }

        public override int GetHashCode()
        {
            // A null DimensionType falls back to the axis hash alone, so an instance built with
            // the parameterless constructor can still be hashed.
            return DimensionType != null 
                ? DimensionType.GetHashCode() ^ AxisIdentifier.GetHashCode() 
                : AxisIdentifier.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var dimensionDescriptor = obj as DimensionDescriptor;

            if (dimensionDescriptor == null)
            {
                return false;
            }

            // The static object.Equals accepts a null DimensionType on either side. Both the type
            // and the axis GUID must match.
            return Equals(DimensionType, dimensionDescriptor.DimensionType) &&
                Equals(AxisIdentifier, dimensionDescriptor.AxisIdentifier);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Walks from the current node to the end of the reader. It takes the axis from the
        /// Dimension element and the type from any DimensionType element; if either element is
        /// absent, that property keeps its previous value.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Move to the first node
            do
            {
                // Look for axis identifier
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_ELEMENT_ROOT))
                {
                    var rawAxisID = reader.GetAttribute(XML_ATTRIBUTE_AXISIDENTIFIER);

                    if (string.IsNullOrEmpty(rawAxisID))
                    {
                        throw new InvalidOperationException("The Dimension element msut have a valid AxisIdentifier attribute");
                    }

                    // Guid.Parse throws FormatException on a malformed value.
                    AxisIdentifier = Guid.Parse(rawAxisID);
                }
                else

                // Look for dimension type
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_ELEMENT_DIMENSIONTYPE))
                {
                    var rawDimensionType = reader.GetAttribute(XML_ATTRIBUTE_DIMENSIONTYPEID);

                    if (string.IsNullOrEmpty(rawDimensionType))
                    {
                        throw new InvalidOperationException("The DimensionType element msut have a valid Id attribute");
                    }

                    // The parsed GUID is turned into a SeriesDimensionType through that type's
                    // lookup method.
                    DimensionType = SeriesDimensionType.GetSeriesDimensionType(Guid.Parse(rawDimensionType));
                }
            } while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            // The root element name is the constant matched by ReadXml; the other names written
            // here are literals.
            writer.WriteStartElement(XML_ELEMENT_ROOT);
            writer.WriteAttributeString("AxisIdentifier", AxisIdentifier);
            writer.WriteStartElement("DimensionType");
            writer.WriteAttributeString("Id", DimensionType.Id);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
