/*
 * Writes a PhysicalValueRange as minimum, maximum and unit SystemName joined by semicolons, with
 * XmlConvert keeping the numbers independent of culture.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class PhysicalValueRangeSerializer : XmlValueSerializer<PhysicalValueRange>
	{
		public override PhysicalValueRange Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				return null;
			}

			// Expects three tokens, for example "0;10;name" gives minimum 0, maximum 10 and
			// Unit.Get("name"). Fewer tokens throw IndexOutOfRangeException.
			string[] extractTokens = xmlValue.Split(';');

			return new PhysicalValueRange(XmlConvert.ToSingle(extractTokens[0]),
										  XmlConvert.ToSingle(extractTokens[1]),
										  Unit.Get(extractTokens[2]));
		}

		public override string Export(PhysicalValueRange value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return $"{XmlConvert.ToString(value.MinimumValue)};{XmlConvert.ToString(value.MaximumValue)};{value.Unit.SystemName}";
		}
	}
}
