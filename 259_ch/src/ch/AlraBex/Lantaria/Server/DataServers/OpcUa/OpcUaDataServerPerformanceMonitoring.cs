/*
 * Publishes the OPC UA data server's usage percentage as a performance counter through one shared
 * instance. SetDataServer, called when the server starts, records the server and, if not yet
 * initialized, creates the usage counter for the given instance name and registers a value getter
 * for it with the monitoring service. UpdateUsageCounter writes each computed percentage into that
 * counter. ClearDataServer, called on stop or on a failed start, zeroes and releases the counter
 * and unregisters the getter so that SetDataServer can run again. A shared lock guards the server
 * reference and the counter writes.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.DataServers.OpcUa.Properties;

namespace ch.AlraBex.Lantaria.Server.DataServers.OpcUa
{
    internal static class ComponentMonitoring
    {
        /// <summary>
        /// Fixed identity of this component, returned by the data server's ComponentId and grouped
        /// under the data server component kind.
        /// </summary>
        public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid("CA138E23-BAB9-4D6E-A18E-1B2AFA6FDDF6"),
                                                                                                ComponentIdentifierProvider.DataServer,
                                                                                                Resources.Component_Name,
                                                                                                true);
    }

    internal class OpcUaDataServerPerformanceMonitoring : IDisposable
    {
        private const String CATEGORY_BASE_NAME = "OPC UA Data Server";

        public const String USAGE = "Usage (%)";
        public const String QUEUE_LENGTH = "Queue Length (%)";

        /// <summary>
        /// Serializes assignment of DataServer, counter updates and clearing.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Set once the counter and getter exist; cleared by ClearDataServer so that the next
        /// SetDataServer creates them again.
        /// </summary>
        private bool _initialized;
        private IPerformanceCounter _postProcessorUsageCounter;
        private IPerformanceMonitoringService _performanceMonitoringService;
        private IPerformanceValueGetter _postProcessorUsagePerformanceValueGetter;
        /// <summary>
        /// Last usage percentage written to the counter.
        /// </summary>
        private long _usage;

        public static OpcUaDataServerPerformanceMonitoring Instance { get; } = new OpcUaDataServerPerformanceMonitoring();

        public OpcUaDataServer DataServer { get; private set; }

        private OpcUaDataServerPerformanceMonitoring()
        {
        }

        public void SetDataServer(OpcUaDataServer server, IPerformanceMonitoringService performanceMonitoringService, string clientApplicationInstanceName)
        {
            if (server == null)
            {
                throw new ArgumentNullException(nameof(server));
            }
            if (performanceMonitoringService == null)
            {
                throw new ArgumentNullException(nameof(performanceMonitoringService));
            }

            lock (_lock)
            {
                // Only one server may be registered at a time, so a second start without an
                // intervening ClearDataServer fails here.
                if (DataServer != null)
                {
                    throw new ArgumentException("The SetDataServer method has been already called", nameof(DataServer));
                }

                DataServer = server;
            }

            if (!_initialized)
            {
                _performanceMonitoringService = performanceMonitoringService;
                // Both counters are described in the category, but only the usage counter gets an
                // instance below.
                var performanceCounters = new LantariaPerformanceCounterDescriptionCollection
{
                    { USAGE, System.Diagnostics.PerformanceCounterType.NumberOfItems32 },
                    { QUEUE_LENGTH, System.Diagnostics.PerformanceCounterType.NumberOfItems32 }
                };
                var performanceCounterCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, performanceCounters);

                // The instance is named after the server instance, bounded from 0 to 100 and shown
                // with a percent unit.
                _postProcessorUsageCounter = performanceCounterCategory.CreateCounterInstance(USAGE,
                                                                                              clientApplicationInstanceName,
                                                                                              0D,
                                                                                              100D,
                                                                                              "%",
                                                                                              "{0} % CPU",
                                                                                              null);

                _postProcessorUsagePerformanceValueGetter = new PerformanceCounterValueGetter(_postProcessorUsageCounter);

                _performanceMonitoringService.RegisterPerformanceValueGetter(_postProcessorUsagePerformanceValueGetter);

                _initialized = true;
            }
        }

        public void ClearDataServer()
        {
            // Does nothing when no server is registered, so a repeated clear has no effect.
            if (DataServer != null)
            {
                lock (_lock)
                {
                    // Zeroing first leaves the counter at 0 rather than at the last usage once the
                    // server is gone.
                    _postProcessorUsageCounter.RawValue = 0;
                    _performanceMonitoringService.UnregisterPerformanceValueGetter(_postProcessorUsagePerformanceValueGetter);
                    _postProcessorUsagePerformanceValueGetter.Dispose();
                    _postProcessorUsageCounter.Dispose();
                    _initialized = false;
                    DataServer = null;
                }
            }
        }

        public void UpdateUsageCounter(long workingTimeMs, long runningTimeMs)
        {
            lock (_lock)
            {
                // Integer percentage, truncated: 333 ms of work in 1000 ms gives 33. A running
                // time of zero gives 0 instead of dividing by zero.
                _usage = runningTimeMs == 0 ? 0 : (workingTimeMs * 100) / runningTimeMs;
                _postProcessorUsageCounter.RawValue = _usage;
            }
        }

        public void Dispose()
        {
            // Unregisters only if a monitoring service was ever set.
            _performanceMonitoringService?.UnregisterPerformanceValueGetter(_postProcessorUsagePerformanceValueGetter);

            _postProcessorUsagePerformanceValueGetter.Dispose();
        }
    }
}
