using System.Diagnostics;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Acquisition.PerformanceCounter
{
	internal static class PerformanceCounter
	{
		public const string PerformanceCounterBaseName = "Driver - XMX";

		public static LantariaPerformanceCounterCategory CounterCreator { get; }

		public static string CounterInstanceNamePattern => "Xmx - {0}";

		public const string SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND = "Spectrum Data Items Acquired/sec";

		public const string WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND = "Waveform Data Items Acquired/sec";

		public const string EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND = "Extracted Data Items Acquired/sec";

		public const string EVENTS_ACQUIRED_PER_SECOND = "Events Acquired/sec";

		public const string STATES_ACQUIRED_PER_SECOND = "States Acquired/sec";

		static PerformanceCounter()
		{
			LantariaPerformanceCounterDescriptionCollection descriptions = new LantariaPerformanceCounterDescriptionCollection();
			descriptions.Add(SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "Total - XMX Driver");
			descriptions.Add(WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "Total - XMX Driver");
			descriptions.Add(EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "Total - XMX Driver");
			descriptions.Add(EVENTS_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "Total - XMX Driver");
			descriptions.Add(STATES_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "Total - XMX Driver");
			CounterCreator = new LantariaPerformanceCounterCategory(PerformanceCounterBaseName, descriptions);
		}
	}
}
