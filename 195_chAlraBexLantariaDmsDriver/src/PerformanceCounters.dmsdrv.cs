using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal static partial class PerformanceCounters
{
    public enum CategoryNames
    {
        DataItemsWrittenPerSecond,
        StatusItemsWrittenPerSecond
    }

    public static IReadOnlyDictionary<CategoryNames, string> CategoryNameToCounterCategory { get; } = new Dictionary<CategoryNames, string>
    {
        { CategoryNames.DataItemsWrittenPerSecond, SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND },
        { CategoryNames.StatusItemsWrittenPerSecond, STATES_ACQUIRED_PER_SECOND }
    };
}
