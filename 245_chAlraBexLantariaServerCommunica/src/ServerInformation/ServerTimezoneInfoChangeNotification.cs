/*
 * Carries a TimeZoneInfo in a protobuf-net message under field tag 1; the constructor stores it
 * with no null check.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;

[ProtoContract]
public class ServerTimezoneInfoChangeNotification
{
    [ProtoMember(1)]
    public TimeZoneInfo TimeZoneInfo { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ServerTimezoneInfoChangeNotification() { }

    public ServerTimezoneInfoChangeNotification (TimeZoneInfo timeZoneInfo)
    {
        TimeZoneInfo = timeZoneInfo;
    }
}
