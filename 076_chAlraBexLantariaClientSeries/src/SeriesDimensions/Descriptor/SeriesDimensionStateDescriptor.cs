/*
 * Descriptor for state dimensions that wraps the base descriptor's XML inside a
 * SeriesDimensionState element on write and, on read, hands each such element it finds to the base
 * reader.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series.SeriesDimensions.Descriptor
{
    public class SeriesDimensionStateDescriptor : SeriesDimensionDescriptor
    {
	    private const string XML_ELEMENT_ROOT     = "SeriesDimensionState";

        public override SeriesDimensionDescriptorType Type => SeriesDimensionDescriptorType.SeriesDimensionStateDescriptor;

        public SeriesDimensionStateDescriptor() : base()
        {
        }

        public SeriesDimensionStateDescriptor(SeriesDimensionType dimensionType)
            : base(dimensionType)
        {
        }

        /// <summary>
        /// Scans every node until the reader is exhausted; the base reader runs only at elements
        /// named SeriesDimensionState, and all other nodes are skipped.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == XML_ELEMENT_ROOT)
                    {
                        base.ReadXml(reader);
                    }
                }
            }
            while (reader.Read());
        }

        /// <summary>
        /// Writes the wrapping element around the base content, matching what ReadXml looks for.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_ROOT);

            base.WriteXml(writer);

            writer.WriteEndElement();
        }
    }
}
