/*
 * Names one group by Guid in a protobuf-net message under field tag 1, set by the constructor or
 * during deserialization.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class GetLiveConstraintsRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetLiveConstraintsRequest () { }

    public GetLiveConstraintsRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
