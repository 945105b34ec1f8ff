using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

/// <summary>
/// Filters by acknowledgement state
/// </summary>
[ProtoContract]
public class AcknowledgementConstraint : BaseFilterConstraint, IEventFilterConstraint,
                                         IEquatable<AcknowledgementConstraint>
{
    /// <summary>
    /// Field numbers 1 and 2 identify the two flags on the wire and must stay fixed.
    /// </summary>
    [ProtoMember(1)]
    readonly bool m_acknowledged;

    [ProtoMember(2)]
    readonly bool m_notAcknowledged;

    /// <summary>
    /// Gets the acknowledged state
    /// </summary>
    public bool Acknowledged => m_acknowledged;

    /// <summary>
    /// Gets the not acknowledged state
    /// </summary>
    public bool NotAcknowledged => m_notAcknowledged;

    /// <summary>
    /// This private parameterless constructor serves deserialization, while callers must always
    /// supply both flags.
    /// </summary>
    private AcknowledgementConstraint()
    { }

    /// <summary>
    /// Constructs the acknoledgement constraint
    /// </summary>
    /// <param name="acknowledged">Defines if acknowleged events are to be filtered</param>
    /// <param name="notAcknowledged">Defines if not acknowleged events are to be filtered</param>
    public AcknowledgementConstraint(bool acknowledged, bool notAcknowledged)
    {
        // The two flags are independent, and every combination, including both true or both false,
        // is stored as given.
        m_acknowledged = acknowledged;
        m_notAcknowledged = notAcknowledged;
    }

    /// <inheritdoc />
    public bool Equals(AcknowledgementConstraint? other)
    {
        if (other == null)
        {
            return false;
        }
        return Equals(Acknowledged, other.Acknowledged) && Equals(NotAcknowledged, other.NotAcknowledged);
    }

    /// <inheritdoc />
    public bool Equals(IEventFilterConstraint? other)
    {
        // This overload for the event-filter interface routes through the same typed comparison as
        // the others.
        return Equals(other as AcknowledgementConstraint);
    }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as AcknowledgementConstraint);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as AcknowledgementConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // A bool hashes to 1 or 0, so true/true and false/false both hash to 0, while mixed flags
        // hash to 1.
        return Acknowledged.GetHashCode() ^ NotAcknowledged.GetHashCode();
    }
}
