/*
 * Pairs a data filter with a request Guid in a protobuf-net message, with Filter under tag 1 and
 * RequestId under tag 2.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class GetDataAsyncRequest
{
    [ProtoMember(1)]
    public DataFilter Filter { get; private set; }
    [ProtoMember(2)]
    public Guid RequestId { get; private set; }

    private GetDataAsyncRequest () { }

    /// <summary>
    /// Takes the request Guid as its first parameter, although that value goes on the wire under
    /// tag 2.
    /// </summary>
    public GetDataAsyncRequest (Guid requestId, DataFilter filter)
    {
        RequestId = requestId;
        Filter = filter ?? throw new ArgumentNullException(nameof(filter));
    }
}
