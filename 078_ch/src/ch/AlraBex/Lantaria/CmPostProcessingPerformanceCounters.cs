/*
 * Tracks a usage percentage for each registered post processor and publishes the highest one
 * through a single shared performance counter. A process-wide singleton keeps a dictionary from
 * each post processor to its last computed usage, and a static lock guards it. The first
 * registration creates the counter category, the counter instance and the value getter, then hands
 * the getter to the monitoring service. Removing the last post processor zeroes the counter and
 * tears these down, so the next registration builds them again. A post processor must be
 * registered before it can be updated or unregistered.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Cm.PostProcessing;
using System.Diagnostics;

namespace ch.AlraBex.Lantaria
{
    class CmPostProcessingPerformanceCounters : IDisposable
    {
        #region Constants
        private const string CATEGORY_BASE_NAME = @"Combustion Monitoring Post Processing";
        public const string USAGE = @"Usage (%)";
        public const string QUEUE_LENGTH = @"Queue Length (%)";
        #endregion Constants
        private static readonly object m_lock = new object();
        private bool m_initialized;
        /// <summary>
        /// Maps each registered post processor to its last usage in percent. Every public method
        /// checks membership here to decide whether a post processor is registered.
        /// </summary>
        private readonly Dictionary<CmProcessingBlockPostProcessing, long> m_usageDictionary = new Dictionary<CmProcessingBlockPostProcessing, long>();
        /// <summary>
        /// The post processor whose usage the counter currently shows. A fall in its value, or its
        /// removal, triggers a rescan of the whole dictionary.
        /// </summary>
        private CmProcessingBlockPostProcessing m_maxUsagePostProcessor;
        private IPerformanceCounter m_postProcessorUsageCounter;
        private IPerformanceMonitoringService m_performanceMonitoringService;
        private IPerformanceValueGetter m_postProcessorUsagePerformanceValueGetter;
        public static CmPostProcessingPerformanceCounters Instance { get; } = new CmPostProcessingPerformanceCounters();

        private CmPostProcessingPerformanceCounters()
        {
        }
        public void RegisterPostProcessor(CmProcessingBlockPostProcessing postProcessor, IPerformanceMonitoringService performanceMonitoringService, string clientApplicationInstanceName)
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
                if (m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException("Trying to register an already registered post processor", nameof(postProcessor));
                }
                m_usageDictionary.Add(postProcessor, 0);
            }
            // Only the first registration since start, or since the dictionary last emptied,
            // builds the counter. Later calls still add their post processor, but their service
            // and instance name are not used.
            if (!m_initialized)
            {
                m_performanceMonitoringService = performanceMonitoringService;
                // Build one category that will contain all instances
                var lantariaPerformanceCounterDescriptions = new LantariaPerformanceCounterDescriptionCollection();
                lantariaPerformanceCounterDescriptions.Add(USAGE, PerformanceCounterType.NumberOfItems32);
                lantariaPerformanceCounterDescriptions.Add(QUEUE_LENGTH, PerformanceCounterType.NumberOfItems32);
                var lantariaCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, lantariaPerformanceCounterDescriptions);
                m_postProcessorUsageCounter = lantariaCategory.CreateCounterInstance(USAGE, clientApplicationInstanceName, 0, 100, @"%", @"Combustion Postprocessing", null);
                m_postProcessorUsagePerformanceValueGetter = new PerformanceCounterValueGetter(m_postProcessorUsageCounter);
                m_performanceMonitoringService.RegisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);
                m_initialized = true;
            }
        }

        public void UnregisterPostProcessor(CmProcessingBlockPostProcessing postProcessor)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }
            lock (m_lock)
            {
                if (!m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException("Trying to unregister a post processor not registered", nameof(postProcessor));
                }
                m_usageDictionary.Remove(postProcessor);
                // When the last post processor leaves, the counter is reset to zero and the getter
                // and counter are disposed. Clearing m_initialized lets the next
                // RegisterPostProcessor build fresh ones.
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
                    // If the removed post processor held the maximum, the remaining ones are
                    // rescanned and the counter is set to the new maximum.
                    m_maxUsagePostProcessor = GetPostProcessorWithMaxUsage();
                    m_postProcessorUsageCounter.RawValue = m_usageDictionary[m_maxUsagePostProcessor];
                }
            }
        }
        public void UpdateUsageCounter(CmProcessingBlockPostProcessing postProcessor, long workingTimeMs, long runningTimeMs)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }
            lock (m_lock)
            {
                if (!m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException("Trying to update an post processor not registered", nameof(postProcessor));
                }
                // Usage is working time as a whole percent of running time, truncated by integer
                // division. For example, 37 ms of work in 120 ms of running gives 3700 / 120 = 30.
                // A running time of zero yields 0 instead of a division by zero.
                m_usageDictionary[postProcessor] = runningTimeMs == 0 ? 0 : (workingTimeMs * 100) / runningTimeMs;
                // Only a strictly higher value takes over the counter and becomes the maximum
                // holder. An equal value leaves the current holder in place.
                if (m_usageDictionary[postProcessor] > m_postProcessorUsageCounter.RawValue)
                {
                    m_postProcessorUsageCounter.RawValue = m_usageDictionary[postProcessor];
                    m_maxUsagePostProcessor = postProcessor;
                }
                else if (postProcessor.Equals(m_maxUsagePostProcessor))
                {
                    // The holder's value did not rise above the counter, so it may have fallen and
                    // the maximum is rescanned. The rescan also writes the new maximum to the
                    // counter. For example, if A shows 80 and drops to 40 while B is at 60, B
                    // becomes the holder and the counter reads 60.
                    m_maxUsagePostProcessor = GetPostProcessorWithMaxUsage();
                }
            }
        }
        /// <summary>
        /// The null-conditional calls let Dispose run even if no post processor was ever
        /// registered.
        /// </summary>
        public void Dispose()
        {
            m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);
            m_postProcessorUsagePerformanceValueGetter?.Dispose();
        }
        private CmProcessingBlockPostProcessing GetPostProcessorWithMaxUsage()
        {
            // Monitor locks are reentrant, so calling this from inside the locked sections of the
            // public methods does not deadlock.
            lock (m_lock)
            {
                CmProcessingBlockPostProcessing postProcessor = null;
                // Starting at long.MinValue makes the first entry win. On ties the earlier
                // enumerated entry stays. An empty dictionary returns null and leaves the counter
                // unchanged.
                long maxUsage = long.MinValue;
                foreach (KeyValuePair<CmProcessingBlockPostProcessing, long> kvp in m_usageDictionary)
                {
                    if (kvp.Value > maxUsage)
                    {
                        maxUsage = kvp.Value;
                        postProcessor = kvp.Key;
                    }
                }
                if (postProcessor != null)
                {
                    m_postProcessorUsageCounter.RawValue = m_usageDictionary[postProcessor];
                }
                return postProcessor;
            }
        }
    }
}
