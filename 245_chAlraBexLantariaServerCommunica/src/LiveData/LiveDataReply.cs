/*
 * Carries a group Guid and a sequence of data items as a protobuf-net message under field tags 1
 * and 2.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class LiveDataReply
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<ILantariaDataItem> Data { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private LiveDataReply() { }

    public LiveDataReply (Guid groupId, IEnumerable<ILantariaDataItem> data)
    {
        GroupId = groupId;
        // Neither value is checked before it is stored.
        Data = data;
    }
}
