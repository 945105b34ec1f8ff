using System;

namespace ch.AlraBex.Lantaria.Timing.Common
{
	public class TimeZoneDescriptor : IEquatable<TimeZoneDescriptor>
	{
		public string Id { get; }

		public long UTCOffsetTicks { get; }

		public TimeZoneDescriptor(string id, long utcOffsetTicks)
		{
			Id = id;
			UTCOffsetTicks = utcOffsetTicks;
		}

		public TimeZoneDescriptor(TimeZoneInfo timeZoneInfo)
			: this(timeZoneInfo.Id, timeZoneInfo.BaseUtcOffset.Ticks)
		{
		}

		public bool Equals(TimeZoneDescriptor other)
		{
			return other != null && Id == other.Id && UTCOffsetTicks == other.UTCOffsetTicks;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as TimeZoneDescriptor);
		}

		public override int GetHashCode()
		{
			return ((Id?.GetHashCode() ?? 0) * 397) ^ UTCOffsetTicks.GetHashCode();
		}

		public override string ToString()
		{
			return Id;
		}
	}
}
