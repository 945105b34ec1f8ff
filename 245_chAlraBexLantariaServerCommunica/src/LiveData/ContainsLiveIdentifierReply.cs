/*
 * Returns one boolean result in a protobuf-net message under field tag 1, set by the constructor
 * or during deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class ContainsLiveIdentifierReply
{
    [ProtoMember(1)]
    public bool ContainsLiveIdentifier { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveIdentifierReply() { }

    public ContainsLiveIdentifierReply (bool containsLiveIdentifier)
    {
        ContainsLiveIdentifier = containsLiveIdentifier;
    }
}
