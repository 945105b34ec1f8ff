/*
 * Names one group by Guid in a single-field protobuf-net message under tag 1, with a private
 * setter.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class TryStopLiveGroupRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private TryStopLiveGroupRequest() { }

    public TryStopLiveGroupRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
