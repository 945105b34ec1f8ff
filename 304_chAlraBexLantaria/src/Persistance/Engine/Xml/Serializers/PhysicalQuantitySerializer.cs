/*
 * Stores a PhysicalQuantity by its SystemName and restores it through PhysicalQuantity.Get. Empty
 * text parses to null, and exporting null throws ArgumentNullException.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class PhysicalQuantitySerializer : XmlValueSerializer<PhysicalQuantity>
	{
		public override PhysicalQuantity Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				return null;
			}

			return PhysicalQuantity.Get(xmlValue);
		}

		public override string Export(PhysicalQuantity value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return value.SystemName;
		}
	}
}
