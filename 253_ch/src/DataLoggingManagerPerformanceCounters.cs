/*
 * Creates two performance counters for one server instance, a usage counter and a queue-length
 * counter, each ranged 0 to 100. It wraps each counter in a value getter and registers both
 * getters with the performance monitoring service. The getters stay registered until Dispose,
 * which takes them out of the service and then disposes them. The object has to be disposed to end
 * this monitoring.
 */
using System;
using System.Diagnostics;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Constraint;

internal class DataLoggingManagerPerformanceCounters : IDisposable
{
	private const string CATEGORY_BASE_NAME = "Data Logging Manager";
	/// <summary>
	/// Public names for the two counters, readable by other code. The constructor itself takes its
	/// counter names from StringTable.
	/// </summary>
	public const string USAGE = "Usage (%)";
	public const string QUEUE_LENGTH = "Queue Length (%)";
	/// <summary>
	/// Kept so Dispose can unregister the same getter instances that the constructor registered.
	/// </summary>
	private readonly global::ch.AlraBex.Lantaria.IPerformanceMonitoringService m_performanceMonitoringService;
	private readonly global::ch.AlraBex.Lantaria.IPerformanceValueGetter m_dataLoggingManagerUsagePerformanceValueGetter;
	private readonly global::ch.AlraBex.Lantaria.IPerformanceValueGetter m_dataLoggingManagerQueueLengthPerformanceValueGetter;

	/// <summary>
	/// Set once in the constructor. The usage value getter is built around this counter.
	/// </summary>
	public global::ch.AlraBex.Lantaria.IPerformanceCounter DataLoggingManagerUsageCounter
	{
		get;
	}

	public global::ch.AlraBex.Lantaria.IPerformanceCounter DataLoggingManagerQueueLengthCounter
	{
		get;
	}

	/// <summary>
	/// Throws when the service is null. serverInstanceName is not checked and becomes the instance
	/// name of both counters.
	/// </summary>
	public DataLoggingManagerPerformanceCounters([IsNotNull] global::ch.AlraBex.Lantaria.IPerformanceMonitoringService performanceMonitoringService, string serverInstanceName)
	{
		if (object.ReferenceEquals(performanceMonitoringService, null))
		{
			throw new ArgumentNullException(StringTable.GetString(21940));
		}
		m_performanceMonitoringService = performanceMonitoringService;
		// The category is created from this collection. Each counter instance below is then
		// created from that category, using the same name string as its description.
		global::ch.AlraBex.Lantaria.LantariaPerformanceCounterDescriptionCollection lantariaPerformanceCounterDescriptionCollection = new global::ch.AlraBex.Lantaria.LantariaPerformanceCounterDescriptionCollection();
		lantariaPerformanceCounterDescriptionCollection.Add(StringTable.GetString(21979), PerformanceCounterType.NumberOfItems32);
		lantariaPerformanceCounterDescriptionCollection.Add(StringTable.GetString(21997), PerformanceCounterType.NumberOfItems32);
		global::ch.AlraBex.Lantaria.LantariaPerformanceCounterCategory lantariaPerformanceCounterCategory = new global::ch.AlraBex.Lantaria.LantariaPerformanceCounterCategory(StringTable.GetString(22012), lantariaPerformanceCounterDescriptionCollection);
		// Both instances get the range 0.0 to 100.0 and the instance name given to the
		// constructor.
		DataLoggingManagerUsageCounter = lantariaPerformanceCounterCategory.CreateCounterInstance(StringTable.GetString(21979), serverInstanceName, 0.0, 100.0, StringTable.GetString(21771), StringTable.GetString(21765));
		DataLoggingManagerQueueLengthCounter = lantariaPerformanceCounterCategory.CreateCounterInstance(StringTable.GetString(21997), serverInstanceName, 0.0, 100.0, StringTable.GetString(21771), StringTable.GetString(21806));
		m_dataLoggingManagerUsagePerformanceValueGetter = new global::ch.AlraBex.Lantaria.PerformanceCounterValueGetter(DataLoggingManagerUsageCounter);
		m_dataLoggingManagerQueueLengthPerformanceValueGetter = new global::ch.AlraBex.Lantaria.PerformanceCounterValueGetter(DataLoggingManagerQueueLengthCounter);
		// Registration comes last, after both getters exist.
		m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataLoggingManagerUsagePerformanceValueGetter);
		m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataLoggingManagerQueueLengthPerformanceValueGetter);
	}

	public void Dispose()
	{
		// Both getters are taken out of the service before either of them is disposed.
		m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_dataLoggingManagerUsagePerformanceValueGetter);
		m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_dataLoggingManagerQueueLengthPerformanceValueGetter);
		m_dataLoggingManagerUsagePerformanceValueGetter.Dispose();
		m_dataLoggingManagerQueueLengthPerformanceValueGetter.Dispose();
	}
}
