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
public class RemoveLiveIdentifiersRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<ILantariaDataEntityIdentifier> Identifiers { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private RemoveLiveIdentifiersRequest() { }

    public RemoveLiveIdentifiersRequest (Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
    {
        GroupId = groupId;
        // The sequence is stored without a null check, as in this namespace's
        // AddLiveIdentifiersRequest.
        Identifiers = identifiers;
    }
}
