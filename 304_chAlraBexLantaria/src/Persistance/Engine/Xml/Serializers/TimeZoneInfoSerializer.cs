/*
 * Round-trips a TimeZoneInfo through its own serialized string form; exporting null throws
 * ArgumentNullException.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class TimeZoneInfoSerializer : XmlValueSerializer<TimeZoneInfo>
	{
		public override TimeZoneInfo Parse(string xmlValue)
		{
			try
			{
				return TimeZoneInfo.FromSerializedString(xmlValue);
			}
			catch (Exception ex)
			{
				// Any parse failure is rethrown as InvalidOperationException, keeping the original
				// exception as the inner one.
				throw new InvalidOperationException("Unknown time zone format", ex);
			}
		}

		public override string Export(TimeZoneInfo value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return value.ToSerializedString();
		}
	}
}
