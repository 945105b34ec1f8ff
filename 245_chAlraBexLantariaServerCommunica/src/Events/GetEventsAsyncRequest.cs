/*
 * Pairs an event filter with a request Guid supplied by the caller, as a protobuf-net message with
 * Filter under tag 1 and RequestId under tag 2.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class GetEventsAsyncRequest
{
    [ProtoMember(1)]
    public EventFilter Filter { get; private set; }
    [ProtoMember(2)]
    public Guid RequestId { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetEventsAsyncRequest () { }

    public GetEventsAsyncRequest (EventFilter filter, Guid requestId)
    {
        // A null filter throws here; the request Guid is taken as given.
        Filter = filter ?? throw new ArgumentNullException(nameof(filter));
        RequestId = requestId;
    }
}
