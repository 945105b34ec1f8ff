/*
 * Pairs a group Guid with one event filter constraint in a protobuf-net message under field tags 1
 * and 2.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class ContainsLiveConstraintRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public IEventFilterConstraint Constraint { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ContainsLiveConstraintRequest () { }

    public ContainsLiveConstraintRequest (Guid groupId, IEventFilterConstraint constraint)
    {
        GroupId = groupId;
        // A null constraint throws here; the parameterless constructor used when deserializing
        // runs no such check.
        Constraint = constraint ?? throw new ArgumentNullException(nameof(constraint));
    }
}
