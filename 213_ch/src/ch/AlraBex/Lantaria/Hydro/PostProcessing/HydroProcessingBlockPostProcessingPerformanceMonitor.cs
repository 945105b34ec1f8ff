/*
 * Keeps one shared usage figure for all registered hydro post-processing instances. Each instance
 * reports the percentage of its running time spent working, and the single Usage counter shows the
 * highest value among them. The first registration creates the counter category and counter and
 * registers its value getter with the monitoring service. Removing the last instance zeroes,
 * unregisters and disposes them, so a later registration creates them again. A static lock guards
 * the usage table and the current maximum, and a rescan finds a new maximum whenever the instance
 * holding it reports less or leaves.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Hydro.PostProcessing
{
    /// <summary>
    /// One process-wide instance reached through Instance; the private constructor prevents any
    /// other.
    /// </summary>
    internal class HydroProcessingBlockPostProcessingPerformanceMonitor : IDisposable
    {
        private static readonly object m_lock = new object();
        public static HydroProcessingBlockPostProcessingPerformanceMonitor Instance { get; } = new HydroProcessingBlockPostProcessingPerformanceMonitor();

        #region Members
        private const string CATEGORY_BASE_NAME = @"Air-Gap Post Processing";
        public const string USAGE = @"Usage (%)";
        public const string QUEUE_LENGTH = @"Queue Length (%)";

        /// <summary>
        /// Tells whether the counter and value getter exist; set on the first registration and
        /// cleared when the last instance unregisters.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Instance whose value the counter currently shows; null until the first report raises the
        /// counter.
        /// </summary>
        private HydroProcessingBlockPostProcessing m_maxUsagePostProcessor;
        private IPerformanceCounter m_postProcessorUsageCounter;
        private IPerformanceMonitoringService m_performanceMonitoringService;
        /// <summary>
        /// Latest usage percentage per registered instance; a new entry starts at 0.
        /// </summary>
        private readonly Dictionary<HydroProcessingBlockPostProcessing, long> m_usageDictionary = new Dictionary<HydroProcessingBlockPostProcessing, long>();
        private IPerformanceValueGetter m_postProcessorUsagePerformanceValueGetter;
        #endregion // Members

        #region Ctor

        private HydroProcessingBlockPostProcessingPerformanceMonitor()
        { }
        #endregion // Ctor

        #region Implementation of IDisposable

        public void RegisterPostProcessor(HydroProcessingBlockPostProcessing postProcessor,
            IPerformanceMonitoringService performanceMonitoringService, string clientApplicationInstanceName)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }
            if (performanceMonitoringService == null)
            {
                throw new ArgumentNullException(nameof(performanceMonitoringService));
            }

            lock (m_lock)
            {
                // Registering the same instance twice throws, so OnStart must not run again
                // without OnStop in between.
                if (m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException(@"The HydroProcessingBlockPostProcessing is already registered.",
                        nameof(postProcessor));
                }

                m_usageDictionary.Add(postProcessor, 0);
            }

            // The service and client instance name of the first registering instance are the ones
            // used; later registrations with other values leave the existing counter in place.
            if (!m_initialized)
            {
                m_performanceMonitoringService = performanceMonitoringService;

                var performanceCounterDescriptionCollection = new LantariaPerformanceCounterDescriptionCollection();
                performanceCounterDescriptionCollection.Add(USAGE,
                    System.Diagnostics.PerformanceCounterType.NumberOfItems32);
                performanceCounterDescriptionCollection.Add(QUEUE_LENGTH,
                    System.Diagnostics.PerformanceCounterType.NumberOfItems32);

                var performanceCounterCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, performanceCounterDescriptionCollection);
                // The counter spans 0 to 100, matching the percentage computed in
                // UpdateUsageCounter.
                m_postProcessorUsageCounter = performanceCounterCategory.CreateCounterInstance(USAGE,
                    clientApplicationInstanceName, 0d, 100d, @"Usage", @"%", null);

                m_postProcessorUsagePerformanceValueGetter = new PerformanceCounterValueGetter(m_postProcessorUsageCounter);
                m_performanceMonitoringService.RegisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);

                m_initialized = true;
            }
        }

        public void UnregisterPostProcessor(HydroProcessingBlockPostProcessing postProcessor)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }

            lock (m_lock)
            {
                if (!m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException(@"The HydroProcessingBlockPostProcessing is not registered.",
                        nameof(postProcessor));
                }

                m_usageDictionary.Remove(postProcessor);

                // With the last instance gone, the counter is zeroed and its getter unregistered,
                // and then both are disposed.
                if (m_usageDictionary.Count == 0)
                {
                    m_postProcessorUsageCounter.RawValue = 0;
                    m_performanceMonitoringService.UnregisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);

                    m_postProcessorUsagePerformanceValueGetter.Dispose();
                    m_postProcessorUsageCounter.Dispose();

                    m_initialized = false;
                }
                else if (postProcessor.Equals(m_maxUsagePostProcessor))
                {
                    m_maxUsagePostProcessor = GetPostProcessorWithMaxUsage();
                    m_postProcessorUsageCounter.RawValue = m_usageDictionary[m_maxUsagePostProcessor];
                }
            }
        }

        public void UpdateUsageCounter(HydroProcessingBlockPostProcessing postProcessor, long workingTimeMs, long runningTimeMs)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }

            lock (m_lock)
            {
                if (!m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException(@"The HydroProcessingBlockPostProcessing is not registered.",
                        nameof(postProcessor));
                }

                // Integer percentage, truncated, and a zero running time gives 0 instead of a
                // division by zero. Example: 333 ms working in 1000 ms running gives 33.
                m_usageDictionary[postProcessor] = runningTimeMs == 0 ? 0 : (100 * workingTimeMs) / runningTimeMs;

                // Example: the counter shows 40 from A and B reports 60, so the counter becomes 60
                // and B the maximum. If B then reports 10, the rescan picks A and sets the counter
                // back to 40.
                if (m_usageDictionary[postProcessor] > m_postProcessorUsageCounter.RawValue)
                {
                    m_postProcessorUsageCounter.RawValue = m_usageDictionary[postProcessor];
                    m_maxUsagePostProcessor = postProcessor;
                }
                else if (postProcessor.Equals(m_maxUsagePostProcessor))
                {
                    m_maxUsagePostProcessor = GetPostProcessorWithMaxUsage();
                }
            }
        }

        /// <summary>
        /// Releases only the value getter and its registration; the null checks cover a monitor
        /// that was never initialized.
        /// </summary>
        public void Dispose()
        {
            m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);
            m_postProcessorUsagePerformanceValueGetter?.Dispose();
        }

        #endregion // Implementation of IDisposable

        #region Private methods

        /// <summary>
        /// Linear scan in which the first of equal values wins. It also writes the found value into
        /// the counter and returns null for an empty table. Taking the lock again is allowed
        /// because the C# lock is reentrant and the callers already hold it.
        /// </summary>
        private HydroProcessingBlockPostProcessing GetPostProcessorWithMaxUsage()
        {
            lock (m_lock)
            {
                HydroProcessingBlockPostProcessing maxPostProcessor = null;
                long maxVal = long.MinValue;
                foreach (var usage in m_usageDictionary)
                {
                    if ((usage.Value > maxVal))
                    {
                        maxVal = usage.Value;
                        maxPostProcessor = usage.Key;
                    }
                }

                if (maxPostProcessor != null)
                {
                    m_postProcessorUsageCounter.RawValue = m_usageDictionary[maxPostProcessor];
                }

                return maxPostProcessor;
            }
        }

        #endregion // Private methods
    }
}
