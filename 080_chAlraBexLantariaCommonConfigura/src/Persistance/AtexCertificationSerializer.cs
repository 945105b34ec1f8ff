/*
 * Maps an AtexCertification to its Id text for XML and back, finding the instance by Id in
 * AtexCertifications.AllAtexCertifications, so parsing yields an existing catalog entry rather
 * than a new object.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    /// <summary>
    /// Serializer for AtexCertification objects, handling conversion to and from XML string representation.
    /// </summary>
    public class AtexCertificationSerializer : XmlValueSerializer<AtexCertification>
    {
        public override AtexCertification Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                // Single throws InvalidOperationException when no entry, or more than one, has
                // this Id, so an unknown but well-formed GUID stops parsing instead of giving
                // null.
                return AtexCertifications.AllAtexCertifications.Single(s => s.Id == readGuid);
            }

            return null;
        }

        public override string Export(AtexCertification value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return value.Id.ToString();
        }
    }
}
