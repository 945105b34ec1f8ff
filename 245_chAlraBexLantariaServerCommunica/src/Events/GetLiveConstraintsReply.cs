/*
 * Returns a sequence of event filter constraints as a protobuf-net message under field tag 1.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

[ProtoContract]
public class GetLiveConstraintsReply
{
    [ProtoMember(1)]
    public IEnumerable<IEventFilterConstraint> Constraints { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetLiveConstraintsReply () { }

    public GetLiveConstraintsReply (IEnumerable<IEventFilterConstraint> constraints)
    {
        // The sequence is kept as given, null included.
        Constraints = constraints;
    }
}
