/*
 * Converts an AngleConvention to and from its SystemName text. Null or empty text reads back as
 * null, but exporting null throws ArgumentNullException, so a null value cannot be written.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
    public class AngleConventionSerializer : XmlValueSerializer<AngleConvention>
    {
        public override AngleConvention Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }
            return AngleConvention.Get(xmlValue);
        }

        public override string Export(AngleConvention value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            return value.SystemName;
        }

    }
}
