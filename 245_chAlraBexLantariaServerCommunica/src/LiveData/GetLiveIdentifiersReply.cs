/*
 * Returns a sequence of data entity identifiers as a protobuf-net message under field tag 1.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class GetLiveIdentifiersReply
{
    [ProtoMember(1)]
    public IEnumerable<ILantariaDataEntityIdentifier> Identifiers { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetLiveIdentifiersReply() { }

    public GetLiveIdentifiersReply (IEnumerable<ILantariaDataEntityIdentifier> identifiers)
    {
        // The sequence is stored as given, null included.
        Identifiers = identifiers;
    }
}
