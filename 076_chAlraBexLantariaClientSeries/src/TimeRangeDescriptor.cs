using ch.AlraBex.Lantaria.TimeDisplay;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series {
    /// <summary>
    /// Describes a time range of an LANTARIA Series(LANTARIA Data Series Entity).
    /// </summary>
    public abstract class TimeRangeDescriptor : ITimeRangeDescriptor {
        /// <summary>
        /// the name of the <see cref="TimeRangeDescriptor"/> XML element.
        /// </summary>
        public const string XMLELEMENT_TIMERANGEDESCRIPTOR = "TimeRangeDescriptor";

        /// <summary>
        /// the name of the BeginTimestamp XML attribute.
        /// </summary>
        private const string XMLATTRIBUTE_BEGINTIMESTAMP = "BeginTimestamp";

        /// <summary>
        /// the name of the EndTimestamp XML attribute.
        /// </summary>
        private const string XMLATTRIBUTE_ENDTIMESTAMP = "EndTimestamp";

        /// <summary>
        /// the name of the Name XML attribute.
        /// </summary>
        private const string XMLATTRIBUTE_NAME = "Name";

        /// <summary>
        /// Gets the begin timestamp of the time range.
        /// </summary>
        public virtual DateTime BeginTimestamp { get; protected set; }

        /// <summary>
        /// Gets the end timestamp of the time range.
        /// </summary>
        public virtual DateTime EndTimestamp { get; protected set; }

        /// <summary>
        /// Gets the name of the time range.
        /// </summary>
        public virtual string Name { get; protected set; }

        /// <summary>
        /// Tests if <paramref name="other"/> is equal to this <see cref="ITimeRangeDescriptor"/>.
        /// </summary>
        /// <param name="other">The <see cref="ITimeRangeDescriptor"/> to test.</param>
        /// <returns>
        /// Returns <c>true</c> if <paramref name="other"/> is equal to this <see cref="ITimeRangeDescriptor"/>;
        /// else <c>false</c>.
        /// </returns>
        public virtual bool Equals(ITimeRangeDescriptor other) {
            // Equality needs a TimeRangeDescriptor; any other ITimeRangeDescriptor, or null,
            // compares unequal.
            var otherAsTimeRangeDescriptor = other as TimeRangeDescriptor;
            if (otherAsTimeRangeDescriptor == null) {
                return false;
            }

            return otherAsTimeRangeDescriptor.BeginTimestamp == BeginTimestamp &&
                   otherAsTimeRangeDescriptor.EndTimestamp == EndTimestamp &&
                   otherAsTimeRangeDescriptor.Name == Name;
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
        public virtual void ReadXml(XmlReader reader) {
            // The reader is expected to sit just before the TimeRangeDescriptor element, so one
            // Read moves onto it before its attributes are read.
            reader.Read(); // read to TimerRangeDescriptor Element

            var beginTimestampAttribute = reader.GetAttribute(XMLATTRIBUTE_BEGINTIMESTAMP);
            // Begin and end must be present and non-empty, while Name may be empty and must only
            // be present.
            if (string.IsNullOrEmpty(beginTimestampAttribute)) {
                throw new InvalidOperationException("TimeRangeDescriptor BeginTimestamp attribute expected.");
            }

            var endTimestampAttribute = reader.GetAttribute(XMLATTRIBUTE_ENDTIMESTAMP);
            if (string.IsNullOrEmpty(endTimestampAttribute)) {
                throw new InvalidOperationException("TimeRangeDescriptor EndTimestamp attribute expected.");
            }

            var nameAttribute = reader.GetAttribute(XMLATTRIBUTE_NAME);
            if (nameAttribute == null) {
                throw new InvalidOperationException("TimeRangeDescriptor Name attribute expected.");
            }

            // Parsed values go through the time zone reference manager, so the stored timestamps
            // are in UTC whatever zone the text was written in.
            BeginTimestamp =
                TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(DateTime.Parse(beginTimestampAttribute));
            EndTimestamp =
                TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(DateTime.Parse(endTimestampAttribute));
            Name = nameAttribute;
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
        /// <see cref="TimeRangeDescriptor"/>.
        /// </remarks>
        public virtual void WriteXml(XmlWriter writer) {
            // Unlike the filter descriptor, this writes its own wrapping element, which ReadXml
            // expects to step onto.
            writer.WriteStartElement(XMLELEMENT_TIMERANGEDESCRIPTOR);
            writer.WriteAttributeString(XMLATTRIBUTE_BEGINTIMESTAMP, BeginTimestamp);
            writer.WriteAttributeString(XMLATTRIBUTE_ENDTIMESTAMP, EndTimestamp);
            writer.WriteAttributeString(XMLATTRIBUTE_NAME, Name);
            writer.WriteEndElement();
        }
    }
}
