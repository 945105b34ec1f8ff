/*
 * Holds the Guid of a request to cancel in a protobuf-net message with one field under tag 1.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class CancelRequest
{
    [ProtoMember(1)]
    public Guid RequestId { get; private set; }

    private CancelRequest () { }

    public CancelRequest (Guid requestId)
    {
        RequestId = requestId;
    }
}
