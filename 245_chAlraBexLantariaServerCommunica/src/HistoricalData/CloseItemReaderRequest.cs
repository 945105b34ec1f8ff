/*
 * Holds the Guid of a reader to close in a protobuf-net message with one field, tag 1.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class CloseItemReaderRequest
{
    [ProtoMember(1)]
    public Guid ReaderId { get; private set; }

    private CloseItemReaderRequest () { }

    public CloseItemReaderRequest (Guid readerId)
    {
        ReaderId = readerId;
    }
}
