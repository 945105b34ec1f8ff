/*
 * Persists a SensorOutputType as its GUID text and rebuilds it through
 * SensorOutputType.GetOutputType.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    /// <summary>
    /// Serializer for SensorOutputType objects, handling conversion to and from XML string representation.
    /// </summary>
    public class SensorOutputTypeSerializer : XmlValueSerializer<SensorOutputType>
    {
        public override SensorOutputType Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            // Unlike TryParse, the Guid constructor throws FormatException on malformed text, so a
            // non-GUID value fails the load instead of becoming null.
            return SensorOutputType.GetOutputType(new Guid(xmlValue));
        }

        public override string Export(SensorOutputType value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // "D" is the hyphenated 36-character form, which the Guid constructor in Parse
            // accepts.
            return value.Id.ToString("D");
        }
    }
}
