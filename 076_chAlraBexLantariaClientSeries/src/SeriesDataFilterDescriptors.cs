/*
 * A set of series data filter descriptors with a UseSharedData flag, treated as unordered for
 * equality and hashing and round-tripped through XML. WriteXml emits a FilterDescriptors element
 * carrying the flag, with one FilterDescriptor child per descriptor holding its type Guid and its
 * own content. ReadXml finds that element and rebuilds each child through SeriesDataFilterCreator
 * from its type. Clone copies each descriptor through the descriptor's own Clone.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series;

public class SeriesDataFilterDescriptors : IEquatable<SeriesDataFilterDescriptors>, ICloneable<SeriesDataFilterDescriptors>, IXmlSerializable
{
    private const string XMLELEMENT_FILTER_DESCRIPTORS = nameof(FilterDescriptors);
    private const string XMLELEMENT_FILTER_DESCRIPTOR = "FilterDescriptor";
    private const string XMLATTRIBUTE_FILTER_DESCRIPTOR_TYPE = "Type";
    private const string XMLATTRIBUTE_USE_SHARED_DATA = nameof(UseSharedData);

    private IEnumerable<ISeriesDataFilterDescriptor> _filterDescriptors;
    public IEnumerable<ISeriesDataFilterDescriptor> FilterDescriptors
    {
        get
        {
            if (_filterDescriptors == null)
            {
                _filterDescriptors = [];
            }

            return _filterDescriptors;
        }
        set
        {
            _filterDescriptors = value;
        }
    }
    
    public bool UseSharedData { get; private set; }

    public SeriesDataFilterDescriptors(IEnumerable<ISeriesDataFilterDescriptor> filterDescriptors, bool useSharedData)
    {
        FilterDescriptors = filterDescriptors;
        UseSharedData = useSharedData;
    }

    /// <summary>
    /// Reading starts at the reader's current node. If no FilterDescriptors element follows, the
    /// set stays empty and UseSharedData stays false.
    /// </summary>
    internal SeriesDataFilterDescriptors(XmlReader xmlReader)
    {
        ReadXml(xmlReader);
    }

    public bool Equals(SeriesDataFilterDescriptors other)
    {
        return Equals(other, true);
    }

    public bool Equals(SeriesDataFilterDescriptors other, bool compareUseSharedData)
    {
        // Counts must match and every descriptor of other must be in this set, so order is
        // irrelevant: [a, b] equals [b, a].
        if (other is not null && (!compareUseSharedData || other.UseSharedData == UseSharedData) && other.FilterDescriptors.Count() == FilterDescriptors.Count())
        {
            return other.FilterDescriptors.All(d => FilterDescriptors.Contains(d));
        }

        return false;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as SeriesDataFilterDescriptors);
    }

    public override int GetHashCode()
    {
        // XOR does not depend on order, which keeps the hash in line with the order-ignoring
        // Equals.
        int hashcode = UseSharedData.GetHashCode();

        foreach (ISeriesDataFilterDescriptor desc in FilterDescriptors)
        {
            hashcode ^= desc.GetHashCode();
        }

        return hashcode;
    }

    public SeriesDataFilterDescriptors Clone()
    {
        return new SeriesDataFilterDescriptors(FilterDescriptors.Select(d => d.Clone()), UseSharedData);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    public XmlSchema GetSchema()
    {
        return null;
    }

    public void ReadXml(XmlReader reader)
    {
        do
        {

            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == XMLELEMENT_FILTER_DESCRIPTORS)
            {
                // A missing or unparsable UseSharedData attribute falls back to true.
                string useSharedDataValue = reader.GetAttribute(XMLATTRIBUTE_USE_SHARED_DATA);
                if (useSharedDataValue != null && bool.TryParse(useSharedDataValue, out bool useSharedData))
                {
                    UseSharedData = useSharedData;
                }
                else
                {
                    UseSharedData = true;
                }

                // The subtree reader limits the scan to this element's descendants. After it is
                // disposed, the outer reader sits on the element's end and the loop continues from
                // there.
                using (XmlReader filters = reader.ReadSubtree())
                {
                    List<ISeriesDataFilterDescriptor> dataFilters = [];

                    while (filters.Read())
                    {
                        if (filters.NodeType == XmlNodeType.Element && filters.LocalName.Equals(XMLELEMENT_FILTER_DESCRIPTOR))
                        {
                            using (XmlReader filter = filters.ReadSubtree())
                            {
                                // This Read positions the subtree reader on the FilterDescriptor
                                // element itself so its Type attribute can be read.
                                filter.Read();

                                string typeIdentifier = filter.GetAttribute(XMLATTRIBUTE_FILTER_DESCRIPTOR_TYPE);

                                // A FilterDescriptor without a Type attribute stops the whole
                                // read. A malformed Guid makes Guid.Parse throw, and an unknown
                                // type makes the creator throw.
                                if (typeIdentifier == null)
                                {
                                    throw new InvalidOperationException("Missing filter descriptor type");
                                }

                                ISeriesDataFilterDescriptor filterDescriptor = SeriesDataFilterCreator.CreateSeriesDataIdentifier(new SeriesDataFilterDescriptorType(Guid.Parse(typeIdentifier)), filter);

                                dataFilters.Add(filterDescriptor);
                            }
                        }
                    }

                    // The parsed list replaces any earlier descriptors, so if several
                    // FilterDescriptors elements appear, the last one read wins.
                    FilterDescriptors = dataFilters;
                }
            }
        } while (reader.Read());
    }

    public void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XMLELEMENT_FILTER_DESCRIPTORS);
        writer.WriteAttributeString(XMLATTRIBUTE_USE_SHARED_DATA, UseSharedData);

        foreach (ISeriesDataFilterDescriptor desc in FilterDescriptors)
        {
            writer.WriteStartElement(XMLELEMENT_FILTER_DESCRIPTOR);

            // ReadXml parses this Type attribute to choose the descriptor class.
            writer.WriteAttributeString(XMLATTRIBUTE_FILTER_DESCRIPTOR_TYPE, desc.TypeIdentifier.TypeIdentifier);

            desc.WriteXml(writer);

            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }
}
