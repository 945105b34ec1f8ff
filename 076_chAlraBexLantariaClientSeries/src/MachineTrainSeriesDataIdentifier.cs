/*
 * Identifies series data of one machine by a single Guid and has no filter descriptors, since
 * FiltersDescriptors builds a fresh empty set on every read. Instances made by the parameterless
 * constructor, as the factory makes them, hold Guid.Empty until ReadXml takes the id from the
 * MachineId attribute that WriteXml emits. Equality, containment and the hash combine Id, Type and
 * that empty filter set, so two identifiers match only when their Ids match and
 * SeriesDataFilterDescriptors treats two new empty sets as equal.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series {

    /// <summary>
    /// Identifies Series Data from an Machine Train.
    /// </summary>
    public class MachineTrainSeriesDataIdentifier : ISeriesDataIdentifier {
        /// <summary>
        /// Shared by ReadXml and WriteXml, so renaming it changes the serialized form in both
        /// directions at once.
        /// </summary>
        private const string XML_ATTRIBUTE_MACHINE = "MachineId";

        private Guid _id;
        public SeriesDataIdentifierType Type { get { return SeriesDataIdentifierType.MachineSeriesDataIdentifier; } }
        public SeriesDataFilterDescriptors FiltersDescriptors { get { return new SeriesDataFilterDescriptors(Array.Empty<ISeriesDataFilterDescriptor>(), true); } }
        public Guid Id { get { return _id; } }

        public MachineTrainSeriesDataIdentifier(Guid id) {
            _id = id;
        }

        public MachineTrainSeriesDataIdentifier() {
        }

        public XmlSchema GetSchema() {
            return null;
        }

        /// <summary>
        /// Walks the reader to its end, and every element with a non-empty MachineId sets the id,
        /// so the last such element wins. A value that is not a Guid makes Guid.Parse throw a
        /// FormatException.
        /// </summary>
        public void ReadXml(XmlReader reader) {
            do {
                if (reader.NodeType == XmlNodeType.Element) {
                    // we can ignore the ns prefix
                    var idAttribute = reader.GetAttribute(XML_ATTRIBUTE_MACHINE);
                    if (!string.IsNullOrEmpty(idAttribute)) {
                        _id = Guid.Parse(idAttribute);
                    }
                }
            } while (reader.Read());
        }

        /// <summary>
        /// Writes only an attribute, so the caller must already have opened the element it belongs
        /// to.
        /// </summary>
        public void WriteXml(XmlWriter writer) {
            // we can ignore the ns prefix
            writer.WriteAttributeString(XML_ATTRIBUTE_MACHINE, _id);
        }

        /// <summary>
        /// For this identifier, containment and exact match are the same test.
        /// </summary>
        public bool ContainsData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors) {
            return ContainsExactlySameData(identifier, compareFilterDescriptors);
        }

        public bool ContainsExactlySameData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors) {
            var identifierAsMachineTrainSeriesDataIdentifier = identifier as MachineTrainSeriesDataIdentifier;
            if (identifierAsMachineTrainSeriesDataIdentifier == null || !identifierAsMachineTrainSeriesDataIdentifier.Equals(this)) {
                return false;
            }
            if (compareFilterDescriptors == true) {
                if (!identifierAsMachineTrainSeriesDataIdentifier.FiltersDescriptors.Equals(FiltersDescriptors, false)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The flag is ignored because there are no filters to keep or drop.
        /// </summary>
        public ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true) {
            return new MachineTrainSeriesDataIdentifier(Id);
        }

        public virtual bool Equals(ISeriesDataIdentifier other) {
            var otherAsMachineTrainSeriesDataIdentifier = other as MachineTrainSeriesDataIdentifier;
            if (otherAsMachineTrainSeriesDataIdentifier == null) {
                return false;
            }

            if (!otherAsMachineTrainSeriesDataIdentifier.Id.Equals(Id)) {
                return false;
            }

            if (!otherAsMachineTrainSeriesDataIdentifier.Type.Equals(Type)) {
                return false;
            }

            return Equals(FiltersDescriptors, other.FiltersDescriptors);
        }

        public override bool Equals(object obj) {
            return Equals(obj as ISeriesDataIdentifier);
        }

        public override int GetHashCode() {
            return Id.GetHashCode() ^ Type.GetHashCode() ^ FiltersDescriptors.GetHashCode();
        }
    }
}
