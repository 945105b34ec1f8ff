using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// Defines a constraint telling a database provider to prioritize database values by their timestamp (order of most recent to least recent)
/// </summary>
[ProtoContract]
public class OrderedConstraint : BaseFilterConstraint, IDataFilterConstraint, IEquatable<OrderedConstraint>
{
    /// <inheritdoc />
    public bool Equals(OrderedConstraint? other)
    {
        // The type carries no data, so any two instances are equal.
        return other != null;
    }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as OrderedConstraint);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as OrderedConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Every instance gets the same hash because Equals treats them all as equal. A string hash
        // is stable only within one process.
        return nameof(OrderedConstraint).GetHashCode();
    }
}
