/*
 * Carries the data filter for a reader as a protobuf-net message under field tag 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class OpenReaderRequest
{
    [ProtoMember(1)]
    public DataFilter Filter { get; private set; }

    private OpenReaderRequest () { }

    public OpenReaderRequest (DataFilter filter)
    {
        // Throws on a null filter.
        Filter = filter ?? throw new ArgumentNullException(nameof(filter));
    }
}
