/*
 * Writes a SensorOrientationValue as value, unit name, angle convention name and axial flag joined
 * by semicolons, and parses the same four tokens back.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class SensorPositionValueSerializer : XmlValueSerializer<SensorOrientationValue>
	{
		public override SensorOrientationValue Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				// Empty text returns null; exporting null throws ArgumentNullException.
				return null;
			}

			string[] extractTokens = xmlValue.Split(';');

			// Token order must match Export: "90;u;c;true" gives value 90, Unit.Get("u"),
			// AngleConvention.Get("c") and IsAxial true. XmlConvert.ToBoolean accepts only true,
			// false, 1 or 0.
			return new SensorOrientationValue(XmlConvert.ToSingle(extractTokens[0]), Unit.Get(extractTokens[1]), AngleConvention.Get(extractTokens[2]), XmlConvert.ToBoolean(extractTokens[3]), true);
		}

		public override string Export(SensorOrientationValue value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return $"{XmlConvert.ToString(value.Value)};{value.Unit.SystemName};{value.Convention.SystemName};{XmlConvert.ToString(value.IsAxial)}";
		}
	}
}
