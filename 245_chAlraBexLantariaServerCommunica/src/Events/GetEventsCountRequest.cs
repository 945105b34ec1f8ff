/*
 * Carries one event filter as a protobuf-net message under field tag 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class GetEventsCountRequest
{
    [ProtoMember(1)]
    public EventFilter Filter { get; private set; }

    private GetEventsCountRequest () { }

    public GetEventsCountRequest (EventFilter filter)
    {
        // Throws if the filter is null, so an instance built here always holds one.
        Filter = filter ?? throw new ArgumentNullException(nameof(filter));
    }
}
