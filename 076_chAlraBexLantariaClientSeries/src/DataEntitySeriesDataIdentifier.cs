/*
 * Identifies a series by adding a SubId Guid to the entity Id and filter descriptors kept by
 * EntitySeriesDataIdentifier, so that individual data entities sharing one Id can be told apart.
 * Construction, cloning and Id replacement carry SubId along unchanged. The containment checks
 * require a matching SubId before deferring to the base comparison. XML stores Id and SubId as
 * attributes and the descriptors as a child element, and equality and hashing both combine Id,
 * SubId, Type and descriptors.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class DataEntitySeriesDataIdentifier : EntitySeriesDataIdentifier, IDataEntitySeriesDataIdentifier
    {
        
        #region Attributes

        /// <summary>
        /// Attribute names shared by ReadXml and WriteXml; renaming them stops previously written
        /// XML from restoring Id and SubId.
        /// </summary>
        private const string XML_ATTRIBUTE_ID = "Id";
        private const string XML_ATTRIBUTE_SUB_ID = "SubId";

        #endregion Attributes

        /// <summary>
        /// Wraps the descriptors in WriteXml; ReadXml never names it and instead hands the reader
        /// to the SeriesDataFilterDescriptors constructor.
        /// </summary>
        private const string XML_ELEMENT_SERIES_DATA_FILTER_DESCRIPTORS = "SeriesDataFilterDescriptors";
        /// <summary>Contains the sub Id that identifies the data entity.</summary>
        public Guid SubId { get; private set; }
        /// <inheritdoc />
        public override SeriesDataIdentifierType Type
        {
            get { return SeriesDataIdentifierType.DataEntitySeriesDataIdentifier; }
        }

        /// <summary>
        /// Default constructor is required for serialization in templates
        /// </summary>
        public DataEntitySeriesDataIdentifier()
        {
            // Gives the parameterless path a defined SubId, which ReadXml keeps whenever the SubId
            // attribute is absent or empty.
            SubId = DataEntitySubIdProvider.MainDataEntity;
        }

        /// <summary>
        /// A specialized variant of <see cref="IDataEntitySeriesDataIdentifier"/> that will also identify the individual
        /// Data Entity that is part of a Machine Protection System.
        /// </summary>
        /// <inheritdoc cref="EntitySeriesDataIdentifier.EntitySeriesDataIdentifier(Guid,SeriesDataFilterDescriptors)"/>
        /// <inheritdoc cref="IDataEntitySeriesDataIdentifier.SubId"/>
        /// <code>
        /// // Creates an identifier for system id 77917746-5111-45cc-8274-bed43f9117e2, the main data entity
        /// // calculating the RMS value.
        /// var seriesDataIdentifier = new DataEntitySeriesDataIdentifier(new Guid("77917746-5111-45cc-8274-bed43f9117e2"),
        ///     DataEntitySubIdProvider.MainDataEntity,
        ///     new SeriesDataFilterDescriptors(SeriesFilterProvider.RmsFilter.FilterDescriptor));
        ///
        /// // Creates an identifier for system id 77917746-5111-45cc-8274-bed43f9117e2, the cable break protection data entity
        /// // calculating the average value.
        /// var seriesDataIdentifier = new DataEntitySeriesDataIdentifier(new Guid("77917746-5111-45cc-8274-bed43f9117e2"),
        ///     DataEntitySubIdProvider.GetCableBreakProtectionDataEntity(0),
        ///     new SeriesDataFilterDescriptors(SeriesFilterProvider.MeanFilter.FilterDescriptor));
        /// </code>
        public DataEntitySeriesDataIdentifier(Guid id, Guid subId, SeriesDataFilterDescriptors filtersDescriptors)
            : base(id, filtersDescriptors)
        {
            SubId = subId;
        }

        /// <inheritdoc/>
        public override ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true)
        {
            // Excluding descriptors yields an empty descriptor list but keeps the current
            // UseSharedData flag, so the clone differs only in its filters.
            return new DataEntitySeriesDataIdentifier(Id, SubId, includeFilterDescriptors
                ? FiltersDescriptors
                : new SeriesDataFilterDescriptors(Array.Empty<ISeriesDataFilterDescriptor>(), FiltersDescriptors.UseSharedData));
        }

        /// <inheritdoc />
        public override IEntitySeriesDataIdentifier GetNewEntitySeriesDataIdentifier(Guid oldId, Guid newId)
        {
            // Returns this same instance when Id differs from oldId; only a matching Id produces a
            // new identifier with newId and the same SubId and descriptors.
            return Id != oldId
                ? this
                : new DataEntitySeriesDataIdentifier(newId, SubId, FiltersDescriptors);
        }

        /// <inheritdoc />
        public override bool ContainsData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
        {
            // An identifier that does not implement IDataEntitySeriesDataIdentifier, or has
            // another SubId, is rejected before the base check runs.
            return identifier is IDataEntitySeriesDataIdentifier otherDataEntity
                   && otherDataEntity.SubId == SubId
                   && base.ContainsData(identifier, compareFilterDescriptors);
        }

        /// <inheritdoc />
        public override bool ContainsExactlySameData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
        {
            // Same SubId guard as ContainsData, applied before the stricter base comparison.
            return identifier is IDataEntitySeriesDataIdentifier otherDataEntity
                   && otherDataEntity.SubId == SubId
                   && base.ContainsExactlySameData(identifier, compareFilterDescriptors);
        }

        #region IXmlSerializable

        /// <inheritdoc />
        public override void ReadXml(XmlReader reader)
        {

            // Runs until Read returns false, that is, until the reader reaches the end of its
            // input, not just this element's end tag.
            while (true)
            {
                switch (reader.NodeType)
                {
                    // Each element node met, not only the first, overwrites Id, SubId and
                    // descriptors when it carries them; Guid.Parse throws on text that is not a
                    // Guid.
                    case XmlNodeType.Element:
                        // attributes
                        var attributeId = reader.GetAttribute(XML_ATTRIBUTE_ID);
                        if (!(string.IsNullOrEmpty(attributeId)))
                        {
                            Id = Guid.Parse(attributeId);
                        }

                        var attributeSubId = reader.GetAttribute(XML_ATTRIBUTE_SUB_ID);
                        if (!(string.IsNullOrEmpty(attributeSubId)))
                        {
                            SubId = Guid.Parse(attributeSubId);
                        }

                        // The descriptors constructor receives the reader itself and may advance
                        // it; the loop then continues from wherever it was left.
                        FiltersDescriptors = new SeriesDataFilterDescriptors(reader);
                        break;
                    default:
                        break;
                }

                if (!reader.Read())
                    break;
            }

        }

        /// <inheritdoc />
        public override void WriteXml(XmlWriter writer)
        {
            // Attributes go first because XmlWriter accepts attributes only before any child
            // element is started.
            writer.WriteAttributeString(XML_ATTRIBUTE_ID, Id);
            writer.WriteAttributeString(XML_ATTRIBUTE_SUB_ID, SubId);
            writer.WriteStartElement(XML_ELEMENT_SERIES_DATA_FILTER_DESCRIPTORS);
            FiltersDescriptors.WriteXml(writer);
            writer.WriteEndElement();

        }

        #endregion

        #region IEquatable<ISeriesDataIdentifier>

        /// <inheritdoc />
        public override bool Equals(ISeriesDataIdentifier? other)
        {
            // Needs the concrete class, whereas ContainsData accepts any implementation of the
            // interface; descriptors are compared through the static object.Equals, which
            // tolerates null on either side.
            if (other is DataEntitySeriesDataIdentifier otherDataEntity)
            {
                if (otherDataEntity.Id.Equals(Id))
                {
                    if (otherDataEntity.SubId.Equals(SubId))
                    {
                        if (otherDataEntity.Type.Equals(Type))
                        {
                            return Equals(FiltersDescriptors, other.FiltersDescriptors);
                        }
                    }
                }
            }
            return false;
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return Equals(obj as ISeriesDataIdentifier);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same four values that Equals compares, so identifiers that are equal
            // produce the same hash.
            return Id.GetHashCode() ^ SubId.GetHashCode() ^ Type.GetHashCode() ^ FiltersDescriptors.GetHashCode();
        }

        #endregion IEquatable<ISeriesDataIdentifier>
    }
}
