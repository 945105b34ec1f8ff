/*
 * Round-trips System.Version through its dotted text. Version.Parse throws on null or malformed
 * input, and ToString writes only the components that were set, such as "1.2".
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class VersionSerializer : XmlValueSerializer<Version>
	{
		public override Version Parse(string xmlValue)
		{
			return Version.Parse(xmlValue);
		}

		public override string Export(Version value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return value.ToString();
		}
	}
}
