/*
 * Wraps the Guid of one group as a protobuf-net message with a single field, tag 1, whose value is
 * fixed after construction.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ClearLiveConstraintsRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ClearLiveConstraintsRequest () { }

    public ClearLiveConstraintsRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
