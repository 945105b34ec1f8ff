/*
 * Creates two percentage counters, usage and queue length, for one server instance under a shared
 * category. It wraps each counter in a value getter and registers both getters with the
 * performance monitoring service. The owner writes values through the two counter properties, and
 * the registered getters read from those same counter instances. Dispose unregisters both getters
 * from the service and then disposes them.
 */
using ch.AlraBex.Lantaria;
using System;
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    class DataLoggingManagerPerformanceMonitoringMetrics : IDisposable
    {
        private const string CATEGORY_BASE_NAME = "Data Logging Manager";
        public const string USAGE = "Usage (%)";
        public const string QUEUE_LENGTH = "Queue Length (%)";

        private readonly IPerformanceMonitoringService m_performanceMonitoringService;
        private readonly IPerformanceValueGetter m_dataLoggingManagerUsagePerformanceValueGetter;
        private readonly IPerformanceValueGetter m_dataLoggingManagerQueueLengthPerformanceValueGetter;

        public DataLoggingManagerPerformanceMonitoringMetrics(IPerformanceMonitoringService performanceMonitoringService, string serverInstanceName)
        {
            if (performanceMonitoringService == null)
            {
                throw new ArgumentNullException("performanceMonitoringService");
            }

            m_performanceMonitoringService = performanceMonitoringService;

            // Both counters are described as NumberOfItems32 before the category is built from
            // that description collection.
            var counterDescriptions = new LantariaPerformanceCounterDescriptionCollection();
            counterDescriptions.Add(USAGE, PerformanceCounterType.NumberOfItems32);
            counterDescriptions.Add(QUEUE_LENGTH, PerformanceCounterType.NumberOfItems32);
            var category = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counterDescriptions);

            // Each counter instance is named after serverInstanceName, and 0D and 100D are passed
            // as its range, matching the percent unit in the counter names.
            DataLoggingManagerUsageCounter = category.CreateCounterInstance(USAGE, serverInstanceName, 0D, 100D, "Data Logging", "Data logging manager usage");
            DataLoggingManagerQueueLengthCounter = category.CreateCounterInstance(QUEUE_LENGTH, serverInstanceName, 0D, 100D, "Data Logging", "Data logging manager queue length");
            
            m_dataLoggingManagerUsagePerformanceValueGetter = new PerformanceCounterValueGetter(DataLoggingManagerUsageCounter);
            m_dataLoggingManagerQueueLengthPerformanceValueGetter = new PerformanceCounterValueGetter(DataLoggingManagerQueueLengthCounter);

            // Registration comes last, after both getters exist, so the service is only handed
            // getters whose counters have already been created.
            m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataLoggingManagerUsagePerformanceValueGetter);
            m_performanceMonitoringService.RegisterPerformanceValueGetter(m_dataLoggingManagerQueueLengthPerformanceValueGetter);

        }

        public IPerformanceCounter DataLoggingManagerUsageCounter { get; }

        public IPerformanceCounter DataLoggingManagerQueueLengthCounter { get; }

        public void Dispose()
        {
            if (m_performanceMonitoringService != null)
            {
                // Unregistering comes before disposal, so the service drops each getter before
                // that getter is disposed.
                m_performanceMonitoringService.UnregisterPerformanceValueGetter(m_dataLoggingManagerUsagePerformanceValueGetter);
                m_performanceMonitoringService.UnregisterPerformanceValueGetter(m_dataLoggingManagerQueueLengthPerformanceValueGetter);
            }

            m_dataLoggingManagerUsagePerformanceValueGetter.Dispose();
            m_dataLoggingManagerQueueLengthPerformanceValueGetter.Dispose();
        } 
    }
}
