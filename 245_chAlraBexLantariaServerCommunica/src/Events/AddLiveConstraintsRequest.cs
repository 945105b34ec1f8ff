/*
 * Carries a group Guid and a sequence of filter constraints as a protobuf-net message under field
 * tags 1 and 2; both properties have private setters, so they are set once.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class AddLiveConstraintsRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<BaseFilterConstraint> Constraints { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private AddLiveConstraintsRequest () { }

    public AddLiveConstraintsRequest (Guid groupId, IEnumerable<BaseFilterConstraint> constraints)
    {
        GroupId = groupId;
        // Rejects a null sequence here, but an empty one is accepted.
        Constraints = constraints ?? throw new ArgumentNullException(nameof(constraints));
    }
}
