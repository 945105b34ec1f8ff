/*
 * Carries one data filter as a protobuf-net message under field tag 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class GetDataCountRequest
{
    [ProtoMember(1)]
    public DataFilter Filter { get; private set; }

    private GetDataCountRequest () { }

    public GetDataCountRequest (DataFilter filter)
    {
        // Throws on a null filter before storing it.
        Filter = filter ?? throw new ArgumentNullException(nameof(filter));
    }
}
