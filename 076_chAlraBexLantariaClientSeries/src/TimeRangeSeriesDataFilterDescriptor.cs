using ch.AlraBex.Lantaria.TimeDisplay;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series {
    /// <summary>
    /// Describes a time range over sorted Series Data. The Series Data is sorted by their TimeStamp.
    /// </summary>
    /// <seealso cref="TimeRangeDescriptor"/>.
    public class TimeRangeSeriesDataFilterDescriptor : ISeriesDataFilterDescriptor {
        /// <summary>
        /// These attribute names match those of TimeRangeDescriptor, so both kinds use the same
        /// spelling for begin and end.
        /// </summary>
        private const string XMLATTRIBUTE_BEGIN_TIMESTAMP = "BeginTimestamp";
        private const string XMLATTRIBUTE_END_TIMESTAMP = "EndTimestamp";

        /// <summary>
        /// Gets the begin timestamp of the time range.
        /// </summary>
        public DateTime BeginTimestamp { get; private set; }

        /// <summary>
        /// Gets the end timestamp of the time range.
        /// </summary>
        public DateTime EndTimestamp { get; private set; }

        /// <summary>
        /// Name is set only by the public constructor; ReadXml, WriteXml, Equals and GetHashCode
        /// all leave it out, so a round trip through XML loses it.
        /// </summary>
        public string Name { get; private set; }
        public SeriesDataFilterDescriptorType TypeIdentifier { get { return SeriesDataFilterDescriptorType.TimeRange; } }

        #region Constructors

        /// <summary>
        /// Creates new instance of <see cref="TimeRangeSeriesDataFilterDescriptor"/> by initializing the properties with <paramref name="beginTimestamp"/> and <paramref name="endTimestamp"/>.
        /// </summary>
        /// <param name="beginTimestamp"></param>
        /// <param name="endTimestamp"></param>
        public TimeRangeSeriesDataFilterDescriptor(DateTime beginTimestamp, DateTime endTimestamp, string name) {
            BeginTimestamp = beginTimestamp;
            EndTimestamp = endTimestamp;
            Name = name;
        }

        internal TimeRangeSeriesDataFilterDescriptor(XmlReader xmlReader) {
            ReadXml(xmlReader);
        }
        #endregion

        /// <summary>
        /// Tests if <paramref name="other"/> is equal to this <see cref="ISeriesDataFilterDescriptor"/>.
        /// </summary>
        /// <param name="other">The <see cref="ISeriesDataFilterDescriptor"/> to test.</param>
        /// <returns>
        /// Returns <c>true</c> if <paramref name="other"/> is equal to this <see cref="ISeriesDataFilterDescriptor"/>;
        /// else <c>false</c>.
        /// </returns>
        public bool Equals(ISeriesDataFilterDescriptor other) {
            var otherAsTimeRangeSeriesDataFilterDescriptor = other as TimeRangeSeriesDataFilterDescriptor;
            if (otherAsTimeRangeSeriesDataFilterDescriptor == null) {
                return false;
            }

            // Only the two timestamps decide equality, which keeps it consistent with GetHashCode.
            return otherAsTimeRangeSeriesDataFilterDescriptor.BeginTimestamp == BeginTimestamp
                && otherAsTimeRangeSeriesDataFilterDescriptor.EndTimestamp == EndTimestamp;
        }

        /// <summary>
        /// Tests if <paramref name="obj"/> is equal to the current <see cref="ISeriesDataFilterDescriptor"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to tests for equality.</param>
        /// <returns>
        /// Returns <c>true</c> if <paramref name="obj"/> is equal to the current <see cref="ISeriesDataFilterDescriptor"/>;
        /// else <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            return Equals(obj as ISeriesDataFilterDescriptor);
        }

        public override int GetHashCode() {
            // XOR of the two hashes gives the same value when begin equals end and when the two
            // timestamps are swapped.
            return BeginTimestamp.GetHashCode() ^ EndTimestamp.GetHashCode();
        }

        /// <summary>
        /// Creates a new object that is a copy of the current <see cref="ISeriesDataFilterDescriptor"/>.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of the current <see cref="ISeriesDataFilterDescriptor"/>.
        /// </returns>
        public ISeriesDataFilterDescriptor Clone() {
            return new TimeRangeSeriesDataFilterDescriptor(BeginTimestamp, EndTimestamp, Name);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        object ICloneable.Clone() {
            return Clone();
        }

        /// <summary>
        /// This method may not be implemented. Always null is returned.
        /// </summary>
        /// <returns>Method does return <c>null</c>.</returns>
        public XmlSchema GetSchema() {
            return null;
        }

        /// <summary>
        /// Initializes current object from <paramref name="reader"/>.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        public void ReadXml(XmlReader reader) {
            // Each node up to the end of the reader is scanned, and any node carrying an attribute
            // overwrites the value read before it, so the last match wins.
            do {
                var beginTimestampAttribute = reader.GetAttribute(XMLATTRIBUTE_BEGIN_TIMESTAMP);
                // A missing attribute leaves the earlier value, DateTime.MinValue when built from
                // XML, in place instead of throwing.
                if (beginTimestampAttribute != null) {
                    BeginTimestamp = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(DateTime.Parse(beginTimestampAttribute));
                }

                var endTimestampAttribute = reader.GetAttribute(XMLATTRIBUTE_END_TIMESTAMP);
                if (endTimestampAttribute != null) {
                    EndTimestamp = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(DateTime.Parse(endTimestampAttribute));
                }
            } while (reader.Read());
        }

        /// <summary>
        /// Writes the state into an <see cref="XmlWriter"/> object.
        /// </summary>
        /// <param name="writer">
        /// The <see cref="XmlWriter"/> object that should be used for
        /// writing the state in xml format.
        /// </param>
        /// <remarks>
        /// This method can be used for the serialization of the
        /// <see cref="TimeRangeSeriesDataFilterDescriptor"/>.
        /// </remarks>
        public void WriteXml(XmlWriter writer) {
            // Attributes only are written, onto the element the caller has already opened.
            writer.WriteAttributeString(XMLATTRIBUTE_BEGIN_TIMESTAMP, BeginTimestamp);
            writer.WriteAttributeString(XMLATTRIBUTE_END_TIMESTAMP, EndTimestamp);
        }
    }
}
