using System;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;

/// <summary>
/// A constraint that prioritizes values using a time range
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class DateTimePrioritizationConstraint : PrioritizationConstraint, IEquatable<DateTimePrioritizationConstraint>
{
    /// <summary>
    /// BlockSize stays null when no duration or range is given, or when the block count is zero or
    /// less.
    /// </summary>
    [ProtoMember(1)]
    readonly TimeSpan? m_blockSize;

    [ProtoMember(2)]
    readonly DateTime? m_rangeStart;

    [ProtoMember(3)]
    readonly DateTime? m_rangeEnd;

    /// <summary>
    /// Gets the suggested block size
    /// </summary>
    public TimeSpan? BlockSize => m_blockSize;

    /// <summary>
    /// Gets the suggested range start or null if not specified
    /// </summary>
    public DateTime? RangeStart => m_rangeStart;

    /// <summary>
    /// Gets the suggested range end or null if not specified
    /// </summary>
    public DateTime? RangeEnd => m_rangeEnd;

    /// <summary>
    /// Constructs the DateTimePrioritizationConstraint without a specified time range
    /// </summary>
    /// <param name="numberOfBlocks">Number of blocks this constraint prioritizes</param>
    public DateTimePrioritizationConstraint(long numberOfBlocks,
                                            bool loadMins = true,
                                            bool loadMaxs = true,
                                            bool loadFirst = false,
                                            bool loadLast = false)
        : base(numberOfBlocks, DimensionIdentifier.Time, loadMins, loadMaxs, loadFirst, loadLast)
    { }

    /// <summary>
    /// Constructs the DateTimePrioritizationConstraint with a specified time range
    /// </summary>
    /// <param name="numberOfBlocks">Number of blocks this constraint prioritizes</param>
    public DateTimePrioritizationConstraint(long numberOfBlocks,
                                            TimeSpan duration,
                                            bool loadMins = true,
                                            bool loadMaxs = true,
                                            bool loadFirst = false,
                                            bool loadLast = false)
        : this(numberOfBlocks, loadMins, loadMaxs, loadFirst, loadLast)
    {
        // This guard prevents division by zero. A block count of zero or less leaves BlockSize
        // null.
        if (NumberOfBlocks > 0)
        {
            // Integer tick division truncates. For example, one hour (36,000,000,000 ticks) over 7
            // blocks gives 5,142,857,142 ticks, about 8 min 34 s, and the remainder is dropped.
            m_blockSize = TimeSpan.FromTicks(duration.Ticks / NumberOfBlocks);
        }
    }

    /// <summary>
    /// Constructs the DateTimePrioritizationConstraint with a specified dimension range
    /// </summary>
    /// <param name="numberOfBlocks">Number of blocks this constraint prioritizes</param>
    public DateTimePrioritizationConstraint(long numberOfBlocks,
                                            IReadOnlyTimeRange timeRange,
                                            DimensionIdentifier dimensionIdentifier,
                                            bool loadMins = true,
                                            bool loadMaxs = true,
                                            bool loadFirst = false,
                                            bool loadLast = false)
        : base(numberOfBlocks, dimensionIdentifier, loadMins, loadMaxs, loadFirst, loadLast)
    {
        if (NumberOfBlocks > 0)
        {
            // The range length is split evenly across the blocks. For example, a 24-hour range
            // with 24 blocks gives one-hour blocks.
            m_blockSize = TimeSpan.FromTicks(timeRange.RangeTicks / NumberOfBlocks);
        }
        // The range bounds are kept alongside the block size. The duration-only constructor leaves
        // them null.
        m_rangeStart = timeRange.Min;
        m_rangeEnd = timeRange.Max;
    }

    /// <summary>
    /// Constructs the DateTimePrioritizationConstraint for deserializaion
    /// </summary>
    public DateTimePrioritizationConstraint()
    { }

    /// <inheritdoc />
    public bool Equals(DateTimePrioritizationConstraint? other)
    {
        // The base comparison covers the block count and the four load flags. Block size and both
        // range bounds are compared here.
        return base.Equals(other) && other != null && Equals(BlockSize, other.BlockSize) && Equals(RangeStart, other.RangeStart) && Equals(RangeEnd, other.RangeEnd);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as DateTimePrioritizationConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode() ^ BlockSize.GetHashCode() ^ RangeStart.GetHashCode() ^ RangeEnd.GetHashCode();
    }
}
