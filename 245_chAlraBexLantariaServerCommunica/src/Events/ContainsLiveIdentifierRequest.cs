/*
 * Pairs a group Guid with one event entity identifier in a protobuf-net message under field tags 1
 * and 2.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ContainsLiveIdentifierRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public ILantariaEventEntityIdentifier Identifier { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveIdentifierRequest () { }

    public ContainsLiveIdentifierRequest (Guid groupId, ILantariaEventEntityIdentifier identifier)
    {
        GroupId = groupId;
        // Throws on a null identifier; the group Guid is stored without a check.
        Identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
    }
}
