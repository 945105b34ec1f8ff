/*
 * Carries one packet of event items for a request, identified by RequestId, together with a
 * DataPacketIdentifier and an int packet number, as a protobuf-net message under field tags 1 to
 * 4.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class GetEventsAsyncReply
{
    [ProtoMember(1)]
    public Guid RequestId { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<ILantariaEventItem> Events { get; private set; }
    [ProtoMember(3)]
    public DataPacketIdentifier PacketId { get; private set; }
    [ProtoMember(4)]
    public int PacketNumber { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetEventsAsyncReply () { }

    public GetEventsAsyncReply (Guid requestId, IEnumerable<ILantariaEventItem> events, DataPacketIdentifier packetId, int packetNumber)
    {
        RequestId = requestId;
        // The sequence is stored as given, with no null check.
        Events = events;
        PacketId = packetId;
        PacketNumber = packetNumber;
    }
}
