/*
 * Names one group by Guid in a protobuf-net message under field tag 1, set once through the
 * constructor or during deserialization.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class StartLiveGroupRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private StartLiveGroupRequest() { }

    public StartLiveGroupRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
