using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// A constraint that gets data relative to the current time of certain duration
/// </summary>
[ProtoContract]
public class RelativeTimeConstraint : BaseFilterConstraint, IEventFilterConstraint, IStatesFilterConstraint,
                                      IDataFilterConstraint, IEquatable<RelativeTimeConstraint>
{
    [ProtoMember(1)]
    readonly DateTime? m_toDate;

    /// <summary>
    /// Field numbers 1 and 2 identify the end date and the duration on the wire.
    /// </summary>
    [ProtoMember(2)]
    readonly TimeSpan m_duration;

    /// <summary>
    /// (Optional) DateTime this constraint ends at
    /// </summary>
    public DateTime? ToDate => m_toDate;

    /// <summary>
    /// The duration of this constraint
    /// </summary>
    public TimeSpan Duration => m_duration;

    /// <summary>
    /// Constructs the RelativeTimeConstraint
    /// </summary>
    /// <param name="toDate">(Optional) DateTime that this range ends at.If not provided, "Now" will be used</param>
    /// <param name="duration">How long data is fetched from the toDate or Now</param>
    public RelativeTimeConstraint(DateTime? toDate, TimeSpan duration)
    {
        // The end date is stored as given, with no UTC conversion. A null end date leaves the
        // window to be measured back from the current moment.
        m_toDate = toDate;
        m_duration = duration;
    }

    /// <summary>
    /// Constrcuts the RelativeTimeConstraint by the given duration
    /// </summary>
    /// <param name="duration">How long data will be fetched from the toDate or Now</param>
    public RelativeTimeConstraint(TimeSpan duration)
        : this(null, duration)
    { }

    /// <summary>
    /// Constructs the RelativeTimeConstraint for use in deserialization initialization
    /// </summary>
    public RelativeTimeConstraint() { }

    /// <inheritdoc />
    public bool Equals(RelativeTimeConstraint? other)
    {
        if (other == null)
        {
            return false;
        }

        // Object.Equals on the nullable end date treats two null values as equal. A null value and
        // a set date are not equal.
        return Equals(ToDate, other.ToDate) && Equals(Duration, other.Duration);
    }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as RelativeTimeConstraint);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as RelativeTimeConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // A null end date adds 0, so the hash is then Duration's hash alone.
        return (ToDate.HasValue ? ToDate.GetHashCode() : 0) ^ Duration.GetHashCode();
    }
}
