/*
 * Returns one boolean, exposed as ContainsLiveGroup, in a protobuf-net message under field tag 1.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class ContainsGroupReply
{
    [ProtoMember(1)]
    public bool ContainsLiveGroup { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsGroupReply() { }

    public ContainsGroupReply (bool containsLiveGroup)
    {
        ContainsLiveGroup = containsLiveGroup;
    }
}
