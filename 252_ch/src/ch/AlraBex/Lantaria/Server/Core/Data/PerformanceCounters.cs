/*
 * Creates two percentage counters, usage and queue length, in a category named from
 * CATEGORY_BASE_NAME, each with an instance named after the server instance. It wraps each counter
 * in a value getter and registers both getters with the monitoring service. Dispose reverses this
 * by unregistering both getters and then disposing them.
 */
using System;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
  internal class PerformanceCounters : IDisposable
  {
    private const string CATEGORY_BASE_NAME = "Data Manager";

    /// <summary>
    /// These names both describe the counters in the category and select them when instances are
    /// created, so both uses must match.
    /// </summary>
    public const String USAGE = "Usage (%)";
    public const String QUEUE_LENGTH = "Queue Length (%)";

    private readonly IPerformanceMonitoringService m_performanceMonitoringService;
    private readonly IPerformanceValueGetter m_dataManagerUsagePerformanceValueGetter;
    private readonly IPerformanceValueGetter m_dataManagerQueueLengthPerformanceValueGetter;


    public IPerformanceCounter DataManagerUsageCounter { get; }
    public IPerformanceCounter DataManagerQueueLengthCounter { get; }

    public PerformanceCounters(IPerformanceMonitoringService performanceMonitoringService,
                               String serverInstanceName)
    {
      if (performanceMonitoringService == null)
      {
        throw new ArgumentNullException(nameof(performanceMonitoringService));
      }

      this.m_performanceMonitoringService = performanceMonitoringService;

      var counterDescriptions = new LantariaPerformanceCounterDescriptionCollection();

      counterDescriptions.Add(USAGE, System.Diagnostics.PerformanceCounterType.NumberOfItems32);
      counterDescriptions.Add(QUEUE_LENGTH, System.Diagnostics.PerformanceCounterType.NumberOfItems32);

      var category = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counterDescriptions);

      // Both instances get range 0 to 100 and unit "%"; as NumberOfItems32 counters they hold
      // 32-bit integer values, so percentages are whole numbers.
      DataManagerUsageCounter = category.CreateCounterInstance(USAGE, serverInstanceName, 0, 100, "%", "Data Manager usage.");
      DataManagerQueueLengthCounter = category.CreateCounterInstance(QUEUE_LENGTH, serverInstanceName, 0, 100, "%", "Queue length of the Data Manager.");
      // The getters wrap the counter instances, so the counters must exist first.
      m_dataManagerUsagePerformanceValueGetter = new PerformanceCounterValueGetter(DataManagerUsageCounter);
      m_dataManagerQueueLengthPerformanceValueGetter = new PerformanceCounterValueGetter(DataManagerQueueLengthCounter);

      m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataManagerUsagePerformanceValueGetter);
      m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataManagerQueueLengthPerformanceValueGetter);
    }

    public void Dispose()
    {
      m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_dataManagerUsagePerformanceValueGetter);
      m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_dataManagerQueueLengthPerformanceValueGetter);
      m_dataManagerUsagePerformanceValueGetter.Dispose();
      m_dataManagerQueueLengthPerformanceValueGetter.Dispose();
    }
  }
}
