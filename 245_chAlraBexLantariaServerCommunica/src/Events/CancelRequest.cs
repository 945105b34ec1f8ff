/*
 * Holds the Guid of a request to cancel as a single protobuf-net field with tag 1.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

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
