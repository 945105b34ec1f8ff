/*
 * Stores one series' settings (id, color, visibility, selection flag, rank), its data identifier
 * and its list of dimensions, and converts them to and from XML through IXmlSerializable. WriteXml
 * emits a Series element with the settings as attributes, followed by a DataIdentifier child and a
 * Dimensions child holding one Item per dimension. Each child carries a Type attribute. ReadXml
 * uses that attribute to have a factory create the concrete object, then hands the subtree to that
 * object's own ReadXml. Equality and hashing look only at DataIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class SeriesDescriptor : IXmlSerializable
    {
        public const string XML_ELEMENT_ROOT = "Series";

        private const string XMLELEMENT_DIMENSIONS = "Dimensions";

        private const string XMLELEMENT_DIMENSIONITEM = "Item";

        private const string XMLELEMENT_DATAIDENTIFIER = "DataIdentifier";

        private const string XMLATTRIBUTE_ID = "Id";

        private const string XMLATTRIBUTE_COLOR = "Color";

        private const string XMLATTRIBUTE_VISIBLE = "Visible";

        private const string XMLATTRIBUTE_SELECTED = "Selected";

        private const string XMLATTRIBUTE_DIMENSIONTYPE = "Type";

        private const string XMLATTRIBUTE_DATAIDENTIFIERTYPE = "Type";

        private const string XMLATTRIBUTE_RANK = "Rank";

        /// <summary>
        /// Records values of optional Series attributes that fail to parse in ReadXml; the affected
        /// property keeps its previous value.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(SeriesDescriptor).FullName);

        public Guid Id { get; set; }

        public Color Color { get; set; }

        public ISeriesDataIdentifier DataIdentifier { get; set; }

        public bool Visible { get; set; }

        public bool Selected { get; set; }

        public List<SeriesDimensionDescriptor> Dimensions { get; set; }

        public int Rank { get; set; }

        /// <summary>
        /// Only Dimensions is initialised, so ReadXml can append to it. Id stays Guid.Empty, Color
        /// stays Color.Empty, DataIdentifier stays null, and Rank stays 0 until set.
        /// </summary>
        public SeriesDescriptor()
        {
            Dimensions = new List<SeriesDimensionDescriptor>();
        }

        /// <summary>
        /// The dimensions are copied into a new list, so later changes to the caller's collection
        /// do not reach this descriptor. A null sequence makes the List constructor throw.
        /// </summary>
        public SeriesDescriptor(Guid id, Color color, ISeriesDataIdentifier dataIdentifier, bool visible, bool selected, int rank, IEnumerable<SeriesDimensionDescriptor> dimensions)
        {
            Id = id;
            Color = color;
            DataIdentifier = dataIdentifier;
            Visible = visible;
            Selected = selected;
            Rank = rank;
            Dimensions = new List<SeriesDimensionDescriptor>(dimensions);
        }

        /// <summary>
        /// Hashes only DataIdentifier, matching Equals, so descriptors that compare equal also
        /// share a hash code; a null identifier hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (DataIdentifier != null)
            {
                return DataIdentifier.GetHashCode();
            }
            return 0;
        }

        /// <summary>
        /// Id, Color, Visible, Selected, Rank and Dimensions are ignored. Two descriptors with
        /// different ids but equal identifiers compare equal, and a null identifier matches only
        /// another null identifier.
        /// </summary>
        public override bool Equals(object obj)
        {
            SeriesDescriptor seriesDescriptor = obj as SeriesDescriptor;
            if (seriesDescriptor == null)
            {
                return false;
            }
            if (DataIdentifier != null)
            {
                return DataIdentifier.Equals(seriesDescriptor.DataIdentifier);
            }
            return seriesDescriptor.DataIdentifier == null;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Starts at the reader's current node and loops until reader.Read() returns false, so it
        /// consumes the rest of the input. Non-element nodes fall through via continue to that
        /// Read. Dimensions are appended to the existing list, so reading twice into the same
        /// instance duplicates them.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            string text;
            do
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string localName = reader.LocalName;
                if (!(localName == "DataIdentifier"))
                {
                    if (localName == "Dimensions")
                    {
                        // The subtree reader confines the loop to the Dimensions element;
                        // disposing it leaves the outer reader on that element's end tag.
                        using (XmlReader xmlReader = reader.ReadSubtree())
                        {
                            while (xmlReader.Read())
                            {
                                if (xmlReader.NodeType != XmlNodeType.Element || !xmlReader.LocalName.Equals("Item"))
                                {
                                    continue;
                                }
                                using (XmlReader xmlReader2 = xmlReader.ReadSubtree())
                                {
                                    // This first Read moves the subtree reader onto the Item
                                    // element itself, which GetAttribute needs.
                                    xmlReader2.Read();
                                    text = xmlReader2.GetAttribute("Type");
                                    if (text == null)
                                    {
                                        throw new System.InvalidOperationException("ReadSubTree failed for element ''.");
                                    }
                                    // Enum.Parse is case-sensitive and throws ArgumentException
                                    // for an unknown name, unlike the XmlException used for data
                                    // identifiers.
                                    SeriesDimensionDescriptor seriesDimensionDescriptor = SeriesDimensionDescriptorFactory.CreateSeriesDimensionDescriptor((SeriesDimensionDescriptorType)Enum.Parse(typeof(SeriesDimensionDescriptorType), text));
                                    // Steps past the Item start tag before the dimension reads its
                                    // own content.
                                    xmlReader2.Read();
                                    seriesDimensionDescriptor.ReadXml(xmlReader2);
                                    Dimensions.Add(seriesDimensionDescriptor);
                                }
                            }
                        }
                    }
                    else if (localName == "Series")
                    {
                        // Id is mandatory; a value that is not a valid Guid makes the Guid
                        // constructor throw FormatException, which is not caught here.
                        string attribute = reader.GetAttribute("Id");
                        if (string.IsNullOrEmpty(attribute))
                        {
                            throw new InvalidOperationException("Series element requires unique identifier");
                        }
                        Id = new Guid(attribute);
                        string attribute2 = reader.GetAttribute("Color");
                        if (!string.IsNullOrEmpty(attribute2))
                        {
                            // Any exception from FromHtml is logged and swallowed, leaving Color
                            // unchanged.
                            try
                            {
                                Color = ColorTranslator.FromHtml(attribute2);
                            }
                            catch (Exception exception)
                            {
                                _logger.Error(exception);
                            }
                        }
                        string attribute3 = reader.GetAttribute("Visible");
                        if (!string.IsNullOrEmpty(attribute3))
                        {
                            try
                            {
                                // bool.Parse accepts "True"/"False" in any case, which matches
                                // what WriteXml writes.
                                Visible = bool.Parse(attribute3);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex);
                            }
                        }
                        string attribute4 = reader.GetAttribute("Selected");
                        if (!string.IsNullOrEmpty(attribute4))
                        {
                            try
                            {
                                Selected = bool.Parse(attribute4);
                            }
                            catch (FormatException ex2)
                            {
                                _logger.Error(ex2);
                            }
                        }
                        string attribute5 = reader.GetAttribute("Rank");
                        if (!string.IsNullOrEmpty(attribute5))
                        {
                            try
                            {
                                // Only FormatException is caught, so a rank outside the int range
                                // raises OverflowException from int.Parse and stops the read.
                                Rank = int.Parse(attribute5);
                            }
                            catch (FormatException ex3)
                            {
                                _logger.Error(ex3);
                            }
                        }
                    }
                    continue;
                }
                // Unlike an Item, the identifier's ReadXml receives a reader positioned on the
                // DataIdentifier start tag rather than past it.
                using (XmlReader xmlReader3 = reader.ReadSubtree())
                {
                    xmlReader3.Read();
                    text = xmlReader3.GetAttribute("Type");
                    if (text == null)
                    {
                        throw new System.InvalidOperationException("ReadSubTree failed for element ''.");
                    }
                    // For the read to succeed, the name written from DataIdentifier.Type must be a
                    // SeriesDataIdentifierType member name; the match is case-sensitive.
                    if (!Enum.TryParse<SeriesDataIdentifierType>(text, out var result))
                    {
                        throw new XmlException(string.Format("Failed to identify type '{0}' as a valid subtype for '{1}'", text, "Type"));
                    }
                    DataIdentifier = SeriesDataIdentifierFactory.CreateSeriesDataIdentifier(result);
                    DataIdentifier.ReadXml(xmlReader3);
                }
            }
            while (reader.Read());
        }

        /// <summary>
        /// Writes a complete Series element, including its start and end tags. DataIdentifier must
        /// be non-null, because its Type and WriteXml are used unconditionally.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Series");
            writer.WriteAttributeString("Id", Id.ToString());
            // ToHtml writes named colors by name and other colors as "#RRGGBB", so alpha is not
            // kept; for example, Color.FromArgb(128, 255, 0, 0) reads back as opaque red.
            writer.WriteAttributeString("Color", ColorTranslator.ToHtml(Color));
            writer.WriteAttributeString("Visible", Visible.ToString());
            writer.WriteAttributeString("Selected", Selected.ToString());
            writer.WriteAttributeString("Rank", Rank.ToString());
            writer.WriteStartElement("DataIdentifier");
            writer.WriteAttributeString("Type", DataIdentifier.Type);
            DataIdentifier.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("Dimensions");
            foreach (SeriesDimensionDescriptor dimension in Dimensions)
            {
                writer.WriteStartElement("Item");
                // The Type attribute is what ReadXml passes to SeriesDimensionDescriptorFactory,
                // so it must be a SeriesDimensionDescriptorType name.
                writer.WriteAttributeString("Type", dimension.Type);
                dimension.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
