/*
 * Pairs a group Guid with an update rate given as a TimeSpan, in a protobuf-net message under
 * field tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class ChangeUpdateRateRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public TimeSpan UpdateRate { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ChangeUpdateRateRequest() { }

    public ChangeUpdateRateRequest (Guid groupId, TimeSpan updateRate)
    {
        GroupId = groupId;
        UpdateRate = updateRate;
    }
}
