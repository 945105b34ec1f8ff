/*
 * Defines a DMS performance counter category, which the static constructor builds once with a
 * single rate-per-second counter whose help text includes the current process name and id. Callers
 * reach the category through CounterCreator. Calling the empty Initialize is enough to run the
 * static constructor, because any static member access triggers it first.
 */
using ch.AlraBex.Lantaria;
using System.Diagnostics;

internal static class DmsPerformanceCounters
{
	private const string CATEGORY_BASE_NAME = "Data Access - DMS";

	public const string DATA_ITEM_WRITTEN_PER_SECOND = "Data Items Inserted/sec";

	private static readonly LantariaPerformanceCounterCategory m_performanceCounterCategory;

	public static LantariaPerformanceCounterCategory CounterCreator => m_performanceCounterCategory;

	public static string PerformanceCounterCategory => global::StringTable.Get(40610);

	public static string CounterInstanceName
	{
		get
		{
			using Process process = Process.GetCurrentProcess();
			// The Process object is disposed once its name and id have been read, so each call
			// fetches them again.
			return string.Format(global::StringTable.Get(40652), process.ProcessName, process.Id);
		}
	}

	static DmsPerformanceCounters()
	{
		string helpString = string.Format(global::StringTable.Get(40630), CounterInstanceName);
		LantariaPerformanceCounterDescriptionCollection lantariaPerformanceCounterDescriptionCollection = new LantariaPerformanceCounterDescriptionCollection();
		// RateOfCountsPerSecond32 reports the change in the raw count divided by the elapsed
		// seconds between samples.
		lantariaPerformanceCounterDescriptionCollection.Add(global::StringTable.Get(40610), PerformanceCounterType.RateOfCountsPerSecond32, helpString);
		m_performanceCounterCategory = new LantariaPerformanceCounterCategory(global::StringTable.Get(40602), lantariaPerformanceCounterDescriptionCollection);
	}

	public static void Initialize()
	{
	}
}
