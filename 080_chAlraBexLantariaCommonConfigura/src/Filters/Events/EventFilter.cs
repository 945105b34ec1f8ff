/*
 * Holds an event filter as two lists, entity identifiers and constraints, which protobuf-net
 * writes as fields 1 and 2. It shares the filter by reference when the same filter appears more
 * than once in one graph. Clone builds a new filter with its own lists.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

[ProtoContract(AsReferenceDefault = true)]
public class EventFilter : Filter, ICloneable<EventFilter>
{
    [ProtoMember(1)]
    private readonly ICollection<ILantariaEventEntityIdentifier> m_entityIdentifiers;
    [ProtoMember(2)]
    private readonly ICollection<IEventFilterConstraint> m_constraints;
    
    public ICollection<ILantariaEventEntityIdentifier> EntityIdentifiers => m_entityIdentifiers;

    public ICollection<IEventFilterConstraint> Constraints => m_constraints;

    public EventFilter()
    {
        m_entityIdentifiers = new List<ILantariaEventEntityIdentifier>();
        m_constraints = new List<IEventFilterConstraint>();
    }
    
    public EventFilter(IEnumerable<ILantariaEventEntityIdentifier> identifiers, IEnumerable<IEventFilterConstraint> constraints)
    {
        // Copies the given sequences, so later changes to the caller's collections don't reach
        // this filter; a null argument makes the List constructor throw.
        m_entityIdentifiers = new List<ILantariaEventEntityIdentifier>(identifiers);
        m_constraints = new List<IEventFilterConstraint>(constraints);
    }

    public EventFilter Clone()
    {
        var eventFilter = new EventFilter();
        // The new lists hold the same identifier and constraint objects as this filter, so only
        // the lists themselves are independent.
        EntityIdentifiers.ForEach(c => eventFilter.EntityIdentifiers.Add(c));
        Constraints.ForEach(c => eventFilter.Constraints.Add(c));
        return eventFilter;
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
}
