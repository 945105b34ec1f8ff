/*
 * Stores a GalvanicSeparator in XML as its Id and rebuilds it on load via
 * GalvanicSeparators.GetGalvanicSeparator.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class GalvanicSeparatorSerializer : XmlValueSerializer<GalvanicSeparator>
    {
        public override GalvanicSeparator Parse(string xmlValue)
        {
            // Null, empty and non-GUID input all produce null, so a missing value and a garbled
            // one look the same to the caller.
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return GalvanicSeparators.GetGalvanicSeparator(readGuid);
            }

            return null;
        }

        public override string Export(GalvanicSeparator value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Export refuses null while Parse can return null, so a null value does not round-trip
            // through this serializer.
            return value.Id.ToString();
        }
    }
}
