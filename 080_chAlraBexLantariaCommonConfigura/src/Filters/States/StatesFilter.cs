/*
 * Holds a state filter as entity identifiers plus constraints, which protobuf-net serializes as
 * fields 1 and 2, with reference tracking for the filter. It works like the event filter. The
 * constructors copy their inputs into fresh lists, and Clone builds a new filter whose lists hold
 * the same items.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.States;

[ProtoContract(AsReferenceDefault = true)]
public class StatesFilter : Filter, ICloneable<StatesFilter>
{
    [ProtoMember(1)]
    private readonly ICollection<ILantariaStateEntityIdentifier> _entityIdentifiers;
    [ProtoMember(2)]
    private readonly ICollection<IStatesFilterConstraint> _constraints;

    public ICollection<ILantariaStateEntityIdentifier> EntityIdentifiers => _entityIdentifiers;

    public ICollection<IStatesFilterConstraint> Constraints => _constraints;

    public StatesFilter()
    {
        _entityIdentifiers = new List<ILantariaStateEntityIdentifier>();
        _constraints = new List<IStatesFilterConstraint>();
    }

    /// <summary>
    /// Both sequences are copied into new lists, so later changes to the caller's collections don't
    /// affect the filter; a null sequence makes the List constructor throw.
    /// </summary>
    public StatesFilter(IEnumerable<ILantariaStateEntityIdentifier> lantariaStateEntities, IEnumerable<IStatesFilterConstraint> absoluteTimeConstraints)
    {
        _entityIdentifiers = new List<ILantariaStateEntityIdentifier>(lantariaStateEntities);
        _constraints = new List<IStatesFilterConstraint>(absoluteTimeConstraints);
    }

    public StatesFilter Clone()
    {
        var dataFilter = new StatesFilter();
        // Items are shared with this filter, not copied, so changing an identifier or constraint
        // object shows in both filters. Adding or removing items in one filter does not affect the
        // other.
        EntityIdentifiers.ForEach(i => dataFilter.EntityIdentifiers.Add(i));
        Constraints.ForEach(c => dataFilter.Constraints.Add(c));
        return dataFilter;
        
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
}
