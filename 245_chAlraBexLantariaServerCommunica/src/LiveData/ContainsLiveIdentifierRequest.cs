/*
 * Pairs a group Guid with one data entity identifier in a protobuf-net message under field tags 1
 * and 2.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class ContainsLiveIdentifierRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public ILantariaDataEntityIdentifier Identifier { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveIdentifierRequest() { }

    public ContainsLiveIdentifierRequest (Guid groupId, ILantariaDataEntityIdentifier identifier)
    {
        GroupId = groupId;
        // A null identifier throws here, unlike the identifier sequences in this namespace's add
        // and remove requests.
        Identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
    }
}
