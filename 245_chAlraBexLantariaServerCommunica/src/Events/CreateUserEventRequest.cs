/*
 * Wraps one user-generated event item in a protobuf-net message under field tag 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class CreateUserEventRequest
{
    [ProtoMember(1)]
    public ILantariaUserGeneratedEventItem EventItem { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private CreateUserEventRequest () { }

    public CreateUserEventRequest (ILantariaUserGeneratedEventItem eventItem)
    {
        // A null item throws before it is stored, so an instance built through this constructor
        // never holds null.
        EventItem = eventItem ?? throw new ArgumentNullException(nameof(eventItem));
    }
}
