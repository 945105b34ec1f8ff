/*
 * Writes a TransducerOption to XML as its Id and reads it back through
 * Transducers.GetTransducerOption.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class TransducerOptionSerializer : XmlValueSerializer<TransducerOption>
    {
        public override TransducerOption Parse(string xmlValue)
        {
            // Null or empty text returns null before parsing, so an unset value loads as no
            // option.
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return Transducers.GetTransducerOption(readGuid);
            }

            return null;
        }

        public override string Export(TransducerOption value)
        {
            if (value == null)
            {
                // Export has no null form and throws ArgumentNullException rather than writing
                // empty text.
                throw new ArgumentNullException("value");
            }

            return value.Id.ToString();
        }
    }
}
