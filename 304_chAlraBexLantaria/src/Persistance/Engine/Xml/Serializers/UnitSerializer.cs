/*
 * Stores a Unit by its SystemName and restores it with Unit.Get. Empty text parses to null, and
 * exporting null throws ArgumentNullException.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class UnitSerializer : XmlValueSerializer<Unit>
	{
		public override Unit Parse(string xmlValue)
		{
			if (!string.IsNullOrEmpty(xmlValue))
			{
				return Unit.Get(xmlValue);
			}

			return null;
		}

		public override string Export(Unit value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return value.SystemName;
		}
	}
}
