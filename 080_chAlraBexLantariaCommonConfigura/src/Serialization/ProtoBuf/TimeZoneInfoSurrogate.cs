using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class TimeZoneInfoSurrogate
{
    [ProtoMember(1)]
    public string Id { get; set; }

    [ProtoConverter]
    public static TimeZoneInfo? From(TimeZoneInfoSurrogate? surrogate)
    {
        if (surrogate != null)
        {
            return TimeZoneInfo.FindSystemTimeZoneById(surrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static TimeZoneInfoSurrogate? To(TimeZoneInfo? value)
    {
        if (value != null)
        {
            return new TimeZoneInfoSurrogate {Id = value.Id};
        }
        return null;
    }
}
