/*
 * Defines the MPC4G2 driver's performance counter category. The static constructor registers five
 * per-second rate counters, one for each kind of acquired item (spectrum, waveform, extracted
 * data, events, states), all under a single total instance, and stores the resulting category in
 * CounterCreator. Initialize has an empty body; calling it is a static member access, so the
 * runtime runs the static constructor before that call completes.
 */
using ch.AlraBex.Lantaria;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

internal static class IPerfCounter
{
	private const string CATEGORY_BASE_NAME = "Driver - MPC4G2";

	private const string TOTAL_BY_SERVER_INSTANCE_NAME = "Total - MPC4G2 Driver";

	public static LantariaPerformanceCounterCategory CounterCreator { get; }

	/// <summary>
	/// Returns the fixed total instance name, not a pattern with placeholders.
	/// </summary>
	public static string CounterInstanceNamePattern => "Total - MPC4G2 Driver";

	public const string SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND = "Spectrum Data Items Acquired/sec";

	public const string WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND = "Waveform Data Items Acquired/sec";

	public const string EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND = "Extracted Data Items Acquired/sec";

	public const string EVENTS_ACQUIRED_PER_SECOND = "Events Acquired/sec";

	public const string STATES_ACQUIRED_PER_SECOND = "States Acquired/sec";

	static IPerfCounter()
	{
		LantariaPerformanceCounterDescriptionCollection lantariaPerformanceCounterDescriptionCollection = new LantariaPerformanceCounterDescriptionCollection();
		// These names are literals that match the public constants above. A constant and its
		// literal must be changed together, or callers that use the constant will look for a
		// counter that was never registered.
		lantariaPerformanceCounterDescriptionCollection.Add("Spectrum Data Items Acquired/sec", System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32, "Total - MPC4G2 Driver");
		lantariaPerformanceCounterDescriptionCollection.Add("Waveform Data Items Acquired/sec", System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32, "Total - MPC4G2 Driver");
		lantariaPerformanceCounterDescriptionCollection.Add("Extracted Data Items Acquired/sec", System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32, "Total - MPC4G2 Driver");
		lantariaPerformanceCounterDescriptionCollection.Add("Events Acquired/sec", System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32, "Total - MPC4G2 Driver");
		lantariaPerformanceCounterDescriptionCollection.Add("States Acquired/sec", System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond32, "Total - MPC4G2 Driver");
		// The category name literal matches CATEGORY_BASE_NAME.
		CounterCreator = new LantariaPerformanceCounterCategory("Driver - MPC4G2", lantariaPerformanceCounterDescriptionCollection);
	}

	public static void Initialize()
	{
	}
}
