/*
 * Carries one boolean result as a protobuf-net message under field tag 1; the private constructor
 * lets the serializer build an instance.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ContainsLiveIdentifierReply
{
    [ProtoMember(1)]
    public bool ContainsLiveIdentifier { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveIdentifierReply () { }

    public ContainsLiveIdentifierReply (bool containsLiveIdentifier)
    {
        ContainsLiveIdentifier = containsLiveIdentifier;
    }
}
