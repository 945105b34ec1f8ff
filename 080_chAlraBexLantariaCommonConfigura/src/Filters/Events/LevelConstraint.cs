using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

/// <summary>
/// Filters by a level type
/// </summary>
[ProtoContract]
public class LevelConstraint : BaseFilterConstraint, IEventFilterConstraint,
                               IEquatable<LevelConstraint>
{
    /// <summary>
    /// The list starts empty so Levels is never null when no levels are set.
    /// </summary>
    [ProtoMember(1)]
    readonly List<LantariaEventLevel> m_levels = new List<LantariaEventLevel>();

    /// <summary>
    /// Gets the levels to filter on
    /// </summary>
    public IEnumerable<LantariaEventLevel> Levels => m_levels;

    /// <summary>
    /// Constructs the LevelConstraint using the given levels
    /// </summary>
    /// <param name="levels">Levels to filter on</param>
    public LevelConstraint(IEnumerable<LantariaEventLevel> levels)
    {
        // The input is copied, so later changes to the caller's sequence do not affect the
        // constraint.
        m_levels = levels.ToList();
    }

    /// <summary>
    /// For deserialization initialization
    /// </summary>
    public LevelConstraint() { }


    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as LevelConstraint);
    }

    /// <inheritdoc />
    public bool Equals(LevelConstraint? other)
    {
        return other != null && Levels.ContentEquals(other.Levels);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as LevelConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        return Levels?.GetContentHashCode() ?? 0;
    }
}
