/*
 * Converts a Conditioner to its Id text for XML and back, resolving parsed Ids through
 * Conditioners.GetConditioner.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class ConditionerSerializer : XmlValueSerializer<Conditioner>
    {
        public override Conditioner Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                // What comes back for a well-formed GUID that names no conditioner is decided by
                // GetConditioner, not here.
                return Conditioners.GetConditioner(readGuid);
            }

            return null;
        }

        public override string Export(Conditioner value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Guid.ToString() gives the hyphenated 36-character form, which Parse reads back with
            // Guid.TryParse.
            return value.Id.ToString();
        }
    }
}
