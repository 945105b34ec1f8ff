/*
 * Carries one boolean result as a protobuf-net message under field tag 1, set through the
 * constructor or on deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ContainsLiveGroupReply
{
    [ProtoMember(1)]
    public bool ContainsLiveGroup { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveGroupReply () { }

    public ContainsLiveGroupReply (bool containsLiveGroup)
    {
        ContainsLiveGroup = containsLiveGroup;
    }
}
