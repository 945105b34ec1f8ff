using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// Fetches data from a specific second revision of a given DateTime
/// </summary>
[ProtoContract]
public class RevisionConstraint : BaseFilterConstraint, IDataFilterConstraint, IEquatable<RevisionConstraint>
{
    [ProtoMember(1)]
    readonly int m_revision;

    /// <summary>
    /// Defines the revision to retrieve
    /// </summary>
    public int Revision => m_revision;

    /// <summary>
    /// Constructs the RevisionContraint with the provided revision number attached
    /// </summary>
    /// <param name="revision">Revision number to retrieve</param>
    public RevisionConstraint(int revision)
    {
        m_revision = revision;
    }

    /// <summary>
    /// Constructs the RevisionConstraint for deserialziation using initialization
    /// </summary>
    public RevisionConstraint() { }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as RevisionConstraint);
    }

    /// <summary>
    /// Two constraints are equal when they hold the same revision number.
    /// </summary>
    public bool Equals(RevisionConstraint? other)
    {
        // A null other makes other?.Revision a null int?, which never equals an int, so the result
        // is false.
        return Revision == other?.Revision;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as RevisionConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // The hash uses only the revision, the one value Equals compares.
        return Revision.GetHashCode();
    }
}
