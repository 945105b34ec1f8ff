/*
 * Identifies a correlation series by two data entity ids, X and Y, plus the filter descriptors
 * applied to it, and supports comparing, cloning, id remapping and XML round-tripping of that
 * identity. Ids feeds the overlap and exact-match checks. Remapping is done in two steps:
 * GetNewEntitySeriesDataIdentifier builds the replacement, then GetUpdateEntityIdInfos pairs the
 * old ids with the new ones. WriteXml puts X and Y as attributes on the caller's element and nests
 * the filters, and ReadXml takes them back from the first element it meets.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series;

public class CorrelationSeriesDataIdentifier : IDataEntitySeriesDataIdentifier, IXmlSerializable, IEquatable<CorrelationSeriesDataIdentifier>
{
    private const string XML_ATTRIBUTE_XID = nameof(XId);
    private const string XML_ATTRIBUTE_YID = nameof(YId);
    private const string XML_ELEMENT_SERIES_DATA_FILTER_DESCRIPTORS = nameof(SeriesDataFilterDescriptors);

    private SeriesDataFilterDescriptors _filtersDescriptors;

    public SeriesDataFilterDescriptors FiltersDescriptors
    {
        get
        {
            // The filter set is created lazily as an empty set with shared data enabled. Callers
            // never get null, even after the parameterless constructor or when null was passed in.
            if (_filtersDescriptors == null)
            {
                _filtersDescriptors = new SeriesDataFilterDescriptors([], true);
            }

            return _filtersDescriptors;
        }
        private set
        {
            _filtersDescriptors = value;
        }
    }

    public SeriesDataIdentifierType Type => SeriesDataIdentifierType.CorrelationSeriesDataIdentifier;

    public IEnumerable<Guid> Ids
    {
        get
        {
            if (YId != Guid.Empty)
            {
                return [XId, YId];
            }
            else
            {
                // Y and XId could only be inserted after initialization, so we have to not just return XId
                // here.
                return [XId];
            }
            
        }
    }

    public Guid SubId => DataEntitySubIdProvider.MainDataEntity;

    public Guid XId { get; private set; }

    public Guid YId { get; private set; }

    /// <summary>
    /// XId and YId stay at Guid.Empty, so Ids yields only Guid.Empty until ReadXml sets them.
    /// </summary>
    public CorrelationSeriesDataIdentifier()
    {
    }

    public CorrelationSeriesDataIdentifier(Guid xId, Guid yId, SeriesDataFilterDescriptors seriesDataFilterDescriptors)
    {
        XId = xId;
        YId = yId;
        FiltersDescriptors = seriesDataFilterDescriptors;
    }

    public ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true)
    {
        // With filters, the new identifier shares this FiltersDescriptors instance rather than a
        // copy. Without filters, it gets an empty set that keeps the UseSharedData flag.
        return includeFilterDescriptors ? new CorrelationSeriesDataIdentifier(XId, YId, FiltersDescriptors) :
                                          new CorrelationSeriesDataIdentifier(XId, YId, new SeriesDataFilterDescriptors([], FiltersDescriptors.UseSharedData));
    }

    public IEntitySeriesDataIdentifier GetNewEntitySeriesDataIdentifier(Guid oldId, Guid newId)
    {
        // X is checked first, so if both ids equal oldId only X is replaced, and with no match the
        // same instance is returned. Example: X=a, Y=b, oldId=b, newId=c gives X=a, Y=c.
        if (XId == oldId)
        {
            return new CorrelationSeriesDataIdentifier(newId, YId, FiltersDescriptors);
        }

        if (YId == oldId)
        {
            return new CorrelationSeriesDataIdentifier(XId, newId, FiltersDescriptors);
        }

        return this;
    }

    public IEnumerable<UpdateEntityIdInfo> GetUpdateEntityIdInfos(IEntitySeriesDataIdentifier newEntitySeriesDataIdentifier)
    {
        // The argument must be a CorrelationSeriesDataIdentifier or the cast throws. Each position
        // maps to its counterpart, including a pair whose id did not change.
        return
        [
            new UpdateEntityIdInfo(XId, ((CorrelationSeriesDataIdentifier)newEntitySeriesDataIdentifier).XId),
            new UpdateEntityIdInfo(YId, ((CorrelationSeriesDataIdentifier)newEntitySeriesDataIdentifier).YId)
        ];
    }

    public XmlSchema GetSchema()
    {
        return null;
    }

    public void ReadXml(XmlReader reader)
    {
        // The nested SeriesDataFilterDescriptors constructor advances this same reader until Read
        // returns false. In practice only the first element's X and Y are taken before the loop
        // ends.
        do
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                string xId = reader.GetAttribute(XML_ATTRIBUTE_XID);
                // A missing or empty attribute leaves the current id in place, and a malformed one
                // makes Guid.Parse throw.
                if (!string.IsNullOrEmpty(xId))
                {
                    XId = Guid.Parse(xId);
                }

                string yId = reader.GetAttribute(XML_ATTRIBUTE_YID);
                if (!string.IsNullOrEmpty(yId))
                {
                    YId = Guid.Parse(yId);
                }

                FiltersDescriptors = new SeriesDataFilterDescriptors(reader);
            }
        } while (reader.Read());
    }

    public void WriteXml(XmlWriter writer)
    {
        writer.WriteAttributeString(XML_ATTRIBUTE_XID, XId);
        writer.WriteAttributeString(XML_ATTRIBUTE_YID, YId);

        // The filters writer adds its own FilterDescriptors element inside this wrapper, and that
        // is the element reading later searches for.
        writer.WriteStartElement(XML_ELEMENT_SERIES_DATA_FILTER_DESCRIPTORS);
        FiltersDescriptors.WriteXml(writer);
        writer.WriteEndElement();
    }

    public bool HasSameYAndFilterDescriptors(CorrelationSeriesDataIdentifier other)
    {
        // XId is ignored. The static Equals goes through
        // SeriesDataFilterDescriptors.Equals(object), so UseSharedData must also match.
        return (other is not null) && other.YId.Equals(YId) && Equals(FiltersDescriptors, other.FiltersDescriptors);
    }


    public bool ContainsData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
    {
        if (identifier is IDataEntitySeriesDataIdentifier typedIdentifier)
        {

            // One shared id is enough, so an identifier holding only X overlaps this X/Y pair.
            if (!typedIdentifier.Ids.Intersect(Ids).Any())
            {
                return false;
            }

            if (compareFilterDescriptors)
            {
                return typedIdentifier.FiltersDescriptors.Equals(FiltersDescriptors);
            }

            return true;

        }

        return false;
    }

    public bool ContainsExactlySameData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
    {
        if (identifier is IDataEntitySeriesDataIdentifier typedIdentifier)
        {
            if (!typedIdentifier.Ids.ContentEquals(Ids))
            {
                return false;
            }

            if (compareFilterDescriptors)
            {
                // Passing false ignores UseSharedData, unlike the one-argument Equals in
                // ContainsData.
                return typedIdentifier.FiltersDescriptors.Equals(FiltersDescriptors, false);
            }

            return true;
        }

        return false;
    }

    public bool Equals(ISeriesDataIdentifier other)
    {
        return Equals(other as CorrelationSeriesDataIdentifier);
    }

    public bool Equals(CorrelationSeriesDataIdentifier other)
    {
        return (other is not null) && other.XId.Equals(XId) && other.YId.Equals(YId) && Equals(FiltersDescriptors, other.FiltersDescriptors);
    }

    public override bool Equals(object other)
    {
        return Equals(other as CorrelationSeriesDataIdentifier);
    }

    public override int GetHashCode()
    {
        return XId.GetHashCode() ^ YId.GetHashCode() ^ FiltersDescriptors.GetHashCode();
    }

    public override string ToString()
         => $"XId={XId},YId={YId},Hashcode={GetHashCode()}";
}
