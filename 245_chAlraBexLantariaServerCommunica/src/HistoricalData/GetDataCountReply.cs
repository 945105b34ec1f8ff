/*
 * Returns a count as a 64-bit long in a protobuf-net message under field tag 1.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class GetDataCountReply
{
    [ProtoMember(1)]
    public long Count { get; private set; }

    private GetDataCountReply () { }

    public GetDataCountReply (long count)
    {
        Count = count;
    }
}
