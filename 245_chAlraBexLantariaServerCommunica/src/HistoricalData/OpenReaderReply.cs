/*
 * Returns the Guid of a reader as a protobuf-net message with one field under tag 1.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class OpenReaderReply
{
    [ProtoMember(1)]
    public Guid ReaderId { get; private set; }

    private OpenReaderReply () { }

    public OpenReaderReply (Guid readerId)
    {
        ReaderId = readerId;
    }
}
