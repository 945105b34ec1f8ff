/*
 * Holds a list of severity levels as a filter constraint, serialized with protobuf-net. Every
 * Equals overload casts to SeverityConstraint and compares level lists by content, with the hash
 * also built from content.
 */
using ProtoBuf;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

[ProtoContract]
public class SeverityConstraint : BaseFilterConstraint,
    IEventFilterConstraint, IEquatable<IFilterConstraint>, IEquatable<SeverityConstraint>
{
    /// <summary>
    /// Initialized empty so an instance built with the parameterless constructor starts with no
    /// levels rather than null.
    /// </summary>
    [ProtoMember(1)]
    private readonly List<SeverityLevel> m_levels = [];

    public IEnumerable<SeverityLevel> Levels => m_levels;

    public SeverityConstraint(IEnumerable<SeverityLevel> levels)
    {
        // Copies into a new list, so later changes to the caller's collection don't affect this
        // constraint. A null argument throws.
        m_levels = levels.ToList();
    }

    public SeverityConstraint()
    { }

    #region Equality Members

    public bool Equals(SeverityConstraint other)
    {
        return other != null && Levels.ContentEquals(other.Levels);
    }

    public bool Equals(IEventFilterConstraint other)
    {
        // Anything that isn't a SeverityConstraint casts to null and so compares unequal.
        return Equals(other as SeverityConstraint);
    }

    public override bool Equals(IFilterConstraint other)
    {
        return Equals(other as SeverityConstraint);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as SeverityConstraint);
    }

    public override int GetHashCode()
    {
        // Built from the list contents to stay consistent with Equals.
        return Levels?.GetContentHashCode() ?? 0;
    }

    #endregion
}
