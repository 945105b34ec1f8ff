/*
 * Carries a sequence of event items as a protobuf-net message under field tag 1.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class DeleteEventItemsRequest
{
    [ProtoMember(1)]
    public IEnumerable<ILantariaEventItem> EventItems { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private DeleteEventItemsRequest () { }

    public DeleteEventItemsRequest (IEnumerable<ILantariaEventItem> eventItems)
    {
        // Only null is rejected here; an empty sequence is stored as it is.
        EventItems = eventItems ?? throw new ArgumentNullException(nameof(eventItems));
    }
}
