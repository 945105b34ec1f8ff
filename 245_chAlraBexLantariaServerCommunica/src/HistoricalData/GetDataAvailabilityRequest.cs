/*
 * Carries one data filter as a protobuf-net message under field tag 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class GetDataAvailabilityRequest
{
    [ProtoMember(1)]
    public DataFilter Filter { get; private set; }

    private GetDataAvailabilityRequest () { }

    public GetDataAvailabilityRequest (DataFilter filter)
    {
        // A null filter throws, so an instance built through this constructor never holds null.
        Filter = filter ?? throw new ArgumentNullException(nameof(filter));
    }
}
