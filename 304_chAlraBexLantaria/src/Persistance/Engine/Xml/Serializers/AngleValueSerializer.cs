/*
 * Stores an AngleValue as three semicolon-separated fields, value;unit;convention. The number goes
 * through culture-independent XmlConvert, and unit and convention go through their SystemName
 * lookups; null or empty text reads back as null.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
    public class AngleValueSerializer : XmlValueSerializer<AngleValue>
    {
        public override AngleValue Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }
            // With fewer than three fields, the indexing below throws IndexOutOfRangeException;
            // any fields after the third are ignored.
            var split = xmlValue.Split(';');
            return new AngleValue(XmlConvert.ToSingle(split[0]),
                                  Unit.Get(split[1]),
                                  AngleConvention.Get(split[2]),
                                  true);
        }

        public override string Export(AngleValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            return $"{XmlConvert.ToString(value.Value)};{value.Unit.SystemName};{value.Convention.SystemName}";
        }

    }
}
