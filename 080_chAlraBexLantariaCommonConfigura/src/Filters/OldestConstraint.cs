using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// Fetches the oldest count of items
/// </summary>
[ProtoContract]
public class OldestConstraint : BaseFilterConstraint, IEventFilterConstraint, IDataFilterConstraint,
                                IStatesFilterConstraint, IEquatable<OldestConstraint>
{
    /// <summary>
    /// Field numbers 1 and 2 identify the count and the per-range flag on the wire.
    /// </summary>
    [ProtoMember(1)]
    readonly int _count;

    [ProtoMember(2)]
    readonly bool _isConstraintPerTimeRange;

    /// <summary>
    /// Gets the count of items this constraint filters
    /// </summary>
    public int Count => _count;

    /// <summary>
    /// Gets a value indicating that any selected database range will obey the count constraint individually before being combined
    /// </summary>
    public bool IsConstraintPerTimeRange => _isConstraintPerTimeRange;

    /// <summary>
    /// Constructs the OldestConstraint based on the count of items
    /// </summary>
    /// <param name="count">Count of items to fetch</param>
    /// <param name="isConstraintPerTimeRange">Whether each time range obeys the count individually</param>
    public OldestConstraint(int count, bool isConstraintPerTimeRange = false)
    {
        // The count is not checked, so zero or negative values are stored as given.
        _count = count;
        _isConstraintPerTimeRange = isConstraintPerTimeRange;
    }

    /// <summary>
    /// Constructs the OldestConstraint for deserialziation using initialization
    /// </summary>
    public OldestConstraint() { }

    /// <inheritdoc />
    public bool Equals(OldestConstraint? other)
    {
        if (other == null)
        {
            return false;
        }
        // Two constraints with the same count but a different per-range setting are not equal.
        return Equals(Count, other.Count)
            && Equals(IsConstraintPerTimeRange, other.IsConstraintPerTimeRange);
    }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as OldestConstraint);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as OldestConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // A bool hashes to 1 for true and 0 for false. For example, a count of 5 with the flag
        // true hashes to 5 ^ 1 = 4.
        return _count.GetHashCode() ^ _isConstraintPerTimeRange.GetHashCode();
    }
}
