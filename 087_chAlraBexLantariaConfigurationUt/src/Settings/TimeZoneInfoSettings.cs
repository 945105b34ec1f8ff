/*
 * Protobuf contract pairing a TimeZoneInfo with a daylight-saving flag. The empty constructor
 * leaves these as null and false.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	[ProtoContract]
	public class TimeZoneInfoSettings
	{
		[ProtoMember(1)]
		public TimeZoneInfo TimeZoneInfo { get; set; }

		[ProtoMember(2)]
		public bool SupportsDst { get; set; }

		public TimeZoneInfoSettings()
		{
		}

		public TimeZoneInfoSettings(TimeZoneInfo timeZoneInfo, bool supportsDst)
		{
			TimeZoneInfo = timeZoneInfo;
			SupportsDst = supportsDst;
		}
	}
}
