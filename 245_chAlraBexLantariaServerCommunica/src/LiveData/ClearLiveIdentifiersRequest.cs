/*
 * Names one group by Guid in a protobuf-net message with a single field under tag 1.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class ClearLiveIdentifiersRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ClearLiveIdentifiersRequest() { }

    public ClearLiveIdentifiersRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
