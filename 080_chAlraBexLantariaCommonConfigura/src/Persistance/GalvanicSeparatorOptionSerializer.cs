/*
 * Round-trips a GalvanicSeparatorOption through XML as its Id: Export writes the GUID text, and
 * Parse reads it and asks GalvanicSeparators.GetGalvanicSeparatorOption for the matching option.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class GalvanicSeparatorOptionSerializer : XmlValueSerializer<GalvanicSeparatorOption>
    {
        public override GalvanicSeparatorOption Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            // Malformed GUID text falls through to the null return below instead of throwing.
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return GalvanicSeparators.GetGalvanicSeparatorOption(readGuid);
            }

            return null;
        }

        public override string Export(GalvanicSeparatorOption value)
        {
            // A null option cannot be exported, so callers must handle absent values before
            // calling Export.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return value.Id.ToString();
        }
    }
}
