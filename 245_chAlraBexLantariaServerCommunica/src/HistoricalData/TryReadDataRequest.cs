/*
 * Names a reader by Guid and asks for a number of items, as a protobuf-net message under field
 * tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class TryReadDataRequest
{
    [ProtoMember(1)]
    public Guid ReaderId { get; private set; }
    [ProtoMember(2)]
    public int NumberOfItemsToRead { get; private set; }

    private TryReadDataRequest () { }

    public TryReadDataRequest (Guid readerId, int numberOfItemsToRead)
    {
        ReaderId = readerId;
        NumberOfItemsToRead = numberOfItemsToRead;
    }
}
