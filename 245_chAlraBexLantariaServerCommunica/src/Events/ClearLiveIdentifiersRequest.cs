/*
 * Names one group by its Guid in a single-field protobuf-net message under tag 1, with a private
 * setter.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ClearLiveIdentifiersRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ClearLiveIdentifiersRequest () { }

    public ClearLiveIdentifiersRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
