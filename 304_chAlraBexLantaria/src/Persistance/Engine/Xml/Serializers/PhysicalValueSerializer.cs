/*
 * Writes a PhysicalValue as its number and unit SystemName separated by a semicolon and parses
 * that form back; empty text gives null.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class PhysicalValueSerializer : XmlValueSerializer<PhysicalValue>
	{
		public override PhysicalValue Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				return null;
			}

			string[] extractTokens = xmlValue.Split(';');

			// XmlConvert reads and writes 2.5 as "2.5" whatever the culture. The third constructor
			// argument is always true on this path.
			return new PhysicalValue(System.Xml.XmlConvert.ToSingle(extractTokens[0]), Unit.Get(extractTokens[1]), true);
		}

		public override string Export(PhysicalValue value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return $"{System.Xml.XmlConvert.ToString(value.Value)};{value.Unit.SystemName}";
		}
	}
}
