/*
 * Declares the DMS driver's performance counter names and builds one counter category from three
 * of them in the static constructor, which callers reach through CounterCreator. C# runs that
 * constructor once, before any static member is first used, so the category exists before it can
 * be read.
 */
using System.Diagnostics;


namespace ch.AlraBex.Lantaria.Dms.Driver;

internal static partial class PerformanceCounters
{
    private const string CATEGORY_BASE_NAME = "Driver - DMS";

    private const string TOTAL_BY_SERVER_INSTANCE_NAME = "Total - DMS Driver";

    public const string SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND = "Spectrum Data Items Acquired/sec";

    public const string WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND = "Waveform Data Items Acquired/sec";

    public const string EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND = "Extracted Data Items Acquired/sec";

    public const string EVENTS_ACQUIRED_PER_SECOND = "Events Acquired/sec";

    public const string STATES_ACQUIRED_PER_SECOND = "States Acquired/sec";

    public static LantariaPerformanceCounterCategory CounterCreator
    {
        get;
    }

    /// <summary>
    /// Returns the bare base name, without the " (By Server)" suffix that the category name
    /// carries.
    /// </summary>
    public static string CounterInstanceNamePattern => CATEGORY_BASE_NAME;

    static PerformanceCounters()
    {
        LantariaPerformanceCounterDescriptionCollection items = new LantariaPerformanceCounterDescriptionCollection();

        items.Add(SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND,
            PerformanceCounterType.RateOfCountsPerSecond32, "");

        items.Add(WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND,
            PerformanceCounterType.RateOfCountsPerSecond32, "");

        items.Add(EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND,
            PerformanceCounterType.RateOfCountsPerSecond32, "");

        // All three counters are 32-bit rate-per-second counters with empty help text, grouped
        // under the name "Driver - DMS (By Server)".
        CounterCreator = new LantariaPerformanceCounterCategory(
            $"{CATEGORY_BASE_NAME} (By Server)",
            items);
    }

    /// <summary>
    /// Has no body; calling it only forces the static constructor to run, so the category is built
    /// when this is called rather than on first counter access.
    /// </summary>
    public static void Initialize()
    {
    }
}
