/*
 * Names one group by Guid as a protobuf-net message under field tag 1, with a private setter
 * fixing it after construction.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ContainsLiveGroupRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveGroupRequest () { }

    public ContainsLiveGroupRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
