/*
 * Names one group by Guid in a protobuf-net message under field tag 1, fixed after construction.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class RemoveGroupRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private RemoveGroupRequest() { }

    public RemoveGroupRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
