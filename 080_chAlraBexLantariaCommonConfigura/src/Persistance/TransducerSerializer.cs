/*
 * Converts a Transducer to its Id text and back, looking up parsed Ids with
 * Transducers.GetTransducer.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class TransducerSerializer : XmlValueSerializer<Transducer>
    {
        public override Transducer Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            // Any format Guid.TryParse accepts works here, including the hyphenated text Export
            // writes; anything else returns null.
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return Transducers.GetTransducer(readGuid);
            }

            return null;
        }

        public override string Export(Transducer value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The Id is the only state written, so the loaded Transducer is whatever GetTransducer
            // returns for that Id.
            return value.Id.ToString();
        }
    }
}
