/*
 * Returns a sequence of data availability entries as a protobuf-net message under field tag 1.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class GetDataAvailabilityReply
{
    [ProtoMember(1)]
    public IEnumerable<DataAvailabilityInfo> Availability { get; private set; }

    private GetDataAvailabilityReply () { }

    public GetDataAvailabilityReply (IEnumerable<DataAvailabilityInfo> availability)
    {
        // Stored as given, with no null check.
        Availability = availability;
    }
}
