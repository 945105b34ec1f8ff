/*
 * Carries a group Guid and a sequence of event entity identifiers as a protobuf-net message under
 * field tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class AddLiveIdentifiersRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<ILantariaEventEntityIdentifier> Identifiers { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private AddLiveIdentifiersRequest () { }

    public AddLiveIdentifiersRequest (Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        GroupId = groupId;
        // A null sequence throws here, while an empty one is stored as given.
        Identifiers = identifiers ?? throw new ArgumentNullException(nameof(identifiers));
    }
}
