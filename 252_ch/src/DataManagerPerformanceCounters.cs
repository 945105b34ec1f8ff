using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Core.Data;
using System;
using System.Diagnostics;

/// <summary>
/// This Object provide specific functionality to the server Data application in order to monitor specific counters.
/// </summary>
internal class DataManagerPerformanceCounters : IDisposable
{
    #region Fields
    private const string CATEGORY_BASE_NAME = "Data Manager";

    public const string USAGE = "Usage (%)";
    public const string QUEUE_LENGTH = "Queue Length (%)";
    #endregion

    #region Construction and Destruction
    /// <summary>
    /// Initializes a new instance of the <see cref="DataManagerPerformanceCounters"/> class.
    /// </summary>
    /// <param name="performanceMonitoringService">The performance monitoring service. This parameter cannot be null.</param>
    /// <param name="serverInstanceName">The name of the server instance.</param>
    public DataManagerPerformanceCounters(IPerformanceMonitoringService performanceMonitoringService, string serverInstanceName)
    {
        if (performanceMonitoringService == null)
        {
            throw new ArgumentNullException(nameof(performanceMonitoringService));
        }

        m_performanceMonitoringService = performanceMonitoringService;
        // Both counters share one category, so the description collection must list every counter
        // name before the category is built.
        LantariaPerformanceCounterDescriptionCollection counterDescriptionCollection = new LantariaPerformanceCounterDescriptionCollection();

        counterDescriptionCollection.Add(USAGE, PerformanceCounterType.NumberOfItems32);
        counterDescriptionCollection.Add(QUEUE_LENGTH, PerformanceCounterType.NumberOfItems32);

        LantariaPerformanceCounterCategory category = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counterDescriptionCollection);
        // Each counter is scaled over 0 to 100 with unit "%", matching the "(%)" suffix in the
        // counter names.
        DataManagerUsageCounter = category.CreateCounterInstance(USAGE, serverInstanceName, 0d, 100d, "%", "DataManager/Usage", null);
        DataManagerQueueLengthCounter = category.CreateCounterInstance(QUEUE_LENGTH, serverInstanceName, 0d, 100d, "%", "DataManager/QueueLength", null);

        // The cast assumes the instances returned by the category also implement
        // IReadablePerformanceCounter; otherwise construction throws InvalidCastException.
        m_dataManagerUsagePerformanceValueGetter = new PerformanceCounterValueGetter(DataManagerUsageCounter);
        m_dataManagerQueueLengthPerformanceValueGetter = new PerformanceCounterValueGetter(DataManagerQueueLengthCounter);

        m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataManagerUsagePerformanceValueGetter);
        m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataManagerQueueLengthPerformanceValueGetter);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the data manager usage counter.
    /// </summary>
    /// <value>The data manager usage counter.</value>
    public IPerformanceCounter DataManagerUsageCounter { get; }

    /// <summary>
    /// Gets the data manager queue length counter.
    /// </summary>
    /// <value>The data queue length counter.</value>
    public IPerformanceCounter DataManagerQueueLengthCounter { get; }
    #endregion

    #region IDisposable Members
    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or
    /// resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
        // Unregistering comes before disposing so the monitoring service stops reading a getter
        // before it is released.
        m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_dataManagerUsagePerformanceValueGetter);
        m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_dataManagerQueueLengthPerformanceValueGetter);

        m_dataManagerUsagePerformanceValueGetter.Dispose();
        m_dataManagerQueueLengthPerformanceValueGetter.Dispose();
    }
    #endregion

    #region Private Fields
    private readonly IPerformanceMonitoringService m_performanceMonitoringService;

    private readonly IPerformanceValueGetter m_dataManagerUsagePerformanceValueGetter;
    private readonly IPerformanceValueGetter m_dataManagerQueueLengthPerformanceValueGetter;
    #endregion
}
