/*
 * Wraps one group Guid as a protobuf-net message under field tag 1, set either by the public
 * constructor or during deserialization.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class AddLiveGroupRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private AddLiveGroupRequest () { }

    public AddLiveGroupRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
