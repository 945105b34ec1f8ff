/*
 * Returns one boolean answer as a protobuf-net message under field tag 1; the public constructor
 * stores it and the private one serves deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ContainsLiveConstraintReply
{
    [ProtoMember(1)]
    public bool ContainsLiveConstraint { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveConstraintReply () { }

    public ContainsLiveConstraintReply (bool containsLiveConstraint)
    {
        ContainsLiveConstraint = containsLiveConstraint;
    }
}
