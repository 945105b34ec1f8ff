namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="DateTime"/> instances are equal or are in the specified <see cref="TicksTolerance"/>
/// </summary>
public class DateTimeAlmostEqualComparer : IEqualityComparer<DateTime>
{
    /// <summary>
    /// The default tolerance in ticks for <see cref="TicksTolerance"/>
    /// </summary>
    private const long TICKS_TOLERANCE = 50000L;

    /// <summary>
    /// Ticks tolerance
    /// </summary>
    public long TicksTolerance { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ticksTolerance">The optional ticks tolerance, default is <see cref="TICKS_TOLERANCE"/></param>
    public DateTimeAlmostEqualComparer(long ticksTolerance = TICKS_TOLERANCE)
    {
        // The tolerance is fixed in ticks, where one tick is 100 ns. The default of 50000 ticks is
        // 5 ms.
        TicksTolerance = ticksTolerance;
    }

    /// <inheritdoc cref="IEqualityComparer{T}.Equals(T, T)"/>
    public bool Equals(DateTime x, DateTime y)
    {
        // Times with a different Kind never match, even if their ticks are identical, because no
        // time zone conversion is done.
        if (x.Kind != y.Kind)
        {
            return false;
        }
        // The limit is strict. With the default, a gap of 49999 ticks matches and a gap of 50000
        // does not. This "almost equal" is not transitive.
        return Math.Abs(x.Ticks - y.Ticks) < TicksTolerance;
    }

    /// <inheritdoc cref="IEqualityComparer{T}.GetHashCode(T)"/>
    public int GetHashCode(DateTime obj)
    {
        // The hash is constant so that times within the tolerance always land in the same bucket.
        // As a result, every hashed lookup compares against every entry.
        return 0;
    }
}
