/*
 * Carries a group Guid and a sequence of data entity identifiers as a protobuf-net message under
 * field tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class AddLiveIdentifiersRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<ILantariaDataEntityIdentifier> Identifiers { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private AddLiveIdentifiersRequest() { }

    public AddLiveIdentifiersRequest (Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
    {
        GroupId = groupId;
        // Unlike AddLiveIdentifiersRequest in the Events namespace, this constructor stores the
        // sequence without a null check.
        Identifiers = identifiers;
    }
}
