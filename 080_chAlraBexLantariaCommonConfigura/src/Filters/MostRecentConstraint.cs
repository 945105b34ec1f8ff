using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// Fetches the most recent count of items
/// </summary>
[ProtoContract]
public class MostRecentConstraint : BaseFilterConstraint, IEventFilterConstraint, IDataFilterConstraint,
                                    IStatesFilterConstraint, IEquatable<MostRecentConstraint>
{
    /// <summary>
    /// Protobuf field number 1 is the wire identity of the count; renumbering it breaks data
    /// serialized earlier.
    /// </summary>
    [ProtoMember(1)]
    readonly int m_count;

    /// <summary>
    /// Get the count of items this constraint filters
    /// </summary>
    public int Count => m_count;

    /// <summary>
    /// Constructs the MostRecentConstraint based on the count of items
    /// </summary>
    /// <param name="count">Count of items to fetch</param>
    public MostRecentConstraint(int count)
    {
        // The count is not checked, so zero or negative values are stored as given.
        m_count = count;
    }

    /// <summary>
    /// Constructs the MostRecentConstraint for deserialziation using initialization
    /// </summary>
    public MostRecentConstraint() { }

    /// <inheritdoc />
    public bool Equals(MostRecentConstraint? other)
    {
        if (other == null)
        {
            return false;
        }
        return Equals(Count, other.Count);
    }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as MostRecentConstraint);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as MostRecentConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // The hash uses only Count, the one value Equals compares, so equal constraints always
        // hash alike.
        return Count.GetHashCode();
    }
}
