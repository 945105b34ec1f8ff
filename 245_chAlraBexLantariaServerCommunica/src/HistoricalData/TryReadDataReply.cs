/*
 * Pairs a HasData flag with a sequence of data items in a protobuf-net message, with HasData under
 * tag 1 and Data under tag 2.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class TryReadDataReply
{
    [ProtoMember(1)]
    public bool HasData { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<ILantariaDataItem> Data { get; private set; }

    private TryReadDataReply () { }

    public TryReadDataReply (bool hasData, IEnumerable<ILantariaDataItem> data)
    {
        HasData = hasData;
        Data = data;
    }
}
