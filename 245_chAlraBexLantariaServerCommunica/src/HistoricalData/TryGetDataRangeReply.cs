/*
 * Pairs a TimeRange with a HasData flag in a protobuf-net message under field tags 1 and 2.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class TryGetDataRangeReply
{
    [ProtoMember(1)]
    public TimeRange DataRange { get; private set; }
    [ProtoMember(2)]
    public bool HasData { get; private set; }

    private TryGetDataRangeReply () { }

    /// <summary>
    /// Both values are stored as given; the constructor does not relate them to each other.
    /// </summary>
    public TryGetDataRangeReply (TimeRange dataRange, bool hasData)
    {
        DataRange = dataRange;
        HasData = hasData;
    }
}
