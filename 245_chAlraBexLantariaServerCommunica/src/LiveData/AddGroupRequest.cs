/*
 * Names one group by Guid in a protobuf-net message under field tag 1, fixed once the object is
 * built.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class AddGroupRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private AddGroupRequest() { }

    public AddGroupRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
