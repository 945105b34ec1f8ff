/*
 * Saves a SensorFamily as its Id text and loads it by searching SensorFamilies.AllSensorFamily for
 * the entry with that Id.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    /// <summary>
    /// Serializer for SensorFamily objects, handling conversion to and from XML string representation.
    /// </summary>
    public class SensorFamilySerializer : XmlValueSerializer<SensorFamily>
    {
        public override SensorFamily Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                // Single demands exactly one match, so a well-formed GUID that matches no family,
                // or several, throws InvalidOperationException rather than returning null.
                return SensorFamilies.AllSensorFamily.Single(s => s.Id == readGuid);
            }

            // Only text that is not a GUID at all reaches this null return.
            return null;
        }

        public override string Export(SensorFamily value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return value.Id.ToString();
        }
    }
}
