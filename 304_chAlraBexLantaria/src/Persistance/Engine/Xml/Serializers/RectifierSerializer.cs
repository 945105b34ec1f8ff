/*
 * Stores a Rectifier by its SystemName and looks it up again with Rectifier.Get. Empty text parses
 * to null, and exporting null throws.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class RectifierSerializer : XmlValueSerializer<Rectifier>
	{
		public override Rectifier Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				return null;
			}

			return Rectifier.Get(xmlValue);
		}

		public override string Export(Rectifier value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return value.SystemName;
		}
	}
}
