/*
 * Names one group by Guid in a protobuf-net message under field tag 1, with a private setter.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class GetLiveIdentifiersRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetLiveIdentifiersRequest() { }

    public GetLiveIdentifiersRequest (Guid groupId)
    {
        GroupId = groupId;
    }
}
