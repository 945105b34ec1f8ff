/*
 * DateTime range that also exposes its length in ticks.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    public interface IReadOnlyTimeRange : IReadOnlyRange<DateTime>
    {
        long RangeTicks { get; }
    }
}
