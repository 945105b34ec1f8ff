/*
 * Identifies the data of a state entity by its Id together with its filter descriptors, and reads
 * and writes both as XML. Equality and hashing combine Id, Type and filters. Clone can drop the
 * filters while keeping the shared-data flag. Re-mapping returns a new identifier only when the
 * old Id matches.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers
{
    [Serializable]
    public class StateEntitySeriesDataIdentifier : EntitySeriesDataIdentifier, IStateEntitySeriesDataIdentifier
    {
        #region Types
        private const string XML_ATTRIBUTE_ID = "Id";
        private const string XML_ELEMENT_SERIES_DATA_FILTER_DESCRIPTORS = "SeriesDataFilterDescriptors";
        #endregion
      
        #region Public Properties
        public override SeriesDataIdentifierType Type => SeriesDataIdentifierType.StateSeriesDataIdentifier;
        #endregion

        #region Constructors
        /// <summary>
        /// Lets an empty identifier be created so that ReadXml can fill it.
        /// </summary>
        public StateEntitySeriesDataIdentifier()
        { }

        public StateEntitySeriesDataIdentifier(Guid id, SeriesDataFilterDescriptors filtersDescriptors) : base(id, filtersDescriptors)
        { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Walks every remaining node until Read returns false. At each element, a non-empty Id
        /// attribute is parsed as a Guid (a malformed value makes Guid.Parse throw), and
        /// FiltersDescriptors is rebuilt from the reader at that position.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    var strValueId = reader.GetAttribute(XML_ATTRIBUTE_ID);
                    if (!string.IsNullOrEmpty(strValueId))
                    {
                        Id = Guid.Parse(strValueId);                        
                    }


                    FiltersDescriptors = new SeriesDataFilterDescriptors(reader);
                }
            }
            while (reader.Read());
        }

        /// <summary>
        /// The Id goes out as an attribute, and the filters are nested in their own element;
        /// ReadXml takes the Id from an element's attribute.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(XML_ATTRIBUTE_ID, Id);
            writer.WriteStartElement(XML_ELEMENT_SERIES_DATA_FILTER_DESCRIPTORS);
            FiltersDescriptors.WriteXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null other or one of another identifier type is unequal. Filters are compared with the
        /// static object.Equals, which treats two null filter sets as equal.
        /// </summary>
        public override bool Equals(ISeriesDataIdentifier other)
        {
            var seriesDataIdentifier = other as StateEntitySeriesDataIdentifier;

            if (!(seriesDataIdentifier is StateEntitySeriesDataIdentifier))
                return false;

            if (!seriesDataIdentifier.Id.Equals(Id))
                return false;

            if (!seriesDataIdentifier.Type.Equals(Type))
                return false;

            if (!Equals(FiltersDescriptors, other.FiltersDescriptors))
                return false;

            return true;
        }
        /// <summary>
        /// Combines the same three parts that Equals compares, so identifiers that are equal get
        /// the same hash when their filters hash consistently.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode() ^ Type.GetHashCode() ^ FiltersDescriptors.GetHashCode();
        }

        /// <summary>
        /// Without filters, the clone gets an empty descriptor array but keeps the UseSharedData
        /// flag; otherwise it receives the current FiltersDescriptors.
        /// </summary>
        public override ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true)
        {
            if (!includeFilterDescriptors)
                return new StateEntitySeriesDataIdentifier(Id, new SeriesDataFilterDescriptors(new ISeriesDataFilterDescriptor[0], FiltersDescriptors.UseSharedData));

            return new StateEntitySeriesDataIdentifier(Id, FiltersDescriptors);
        }

        /// <summary>
        /// Returns this same instance when the Id is not oldId; only a match produces a new
        /// identifier with newId and the same filters.
        /// </summary>
        public override IEntitySeriesDataIdentifier GetNewEntitySeriesDataIdentifier(Guid oldId, Guid newId)
        {
            if (Id != oldId)
                return this;

            return new StateEntitySeriesDataIdentifier(newId, FiltersDescriptors);
        }
        #endregion
    }
}
