/*
 * Keeps one process-wide usage counter for all basic math post processors, showing the highest
 * usage percentage reported by any registered one. Each post processor registers on construction,
 * reports working and running time through UpdateUsageCounter, and unregisters on dispose. A
 * dictionary keyed by instance holds each latest percentage. The first registration creates the
 * counter category and the usage counter and hands a value getter to the monitoring service.
 * Removing the last registration zeroes and releases them, so a later registration creates them
 * again. All dictionary and counter access happens under one static lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing
{
    internal class PostProcessingPerformanceMonitoring : IDisposable
    {
        #region Fields

        /// <summary>
        /// Guards the dictionary, the max tracking and the counter of the single Instance;
        /// GetPostProcessorWithMaxUsage takes it again while its callers hold it, which a C# lock
        /// allows on the same thread.
        /// </summary>
        private static readonly object m_lock = new object();

        #endregion

        #region Properties
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static PostProcessingPerformanceMonitoring Instance { get; } = new PostProcessingPerformanceMonitoring();

        #region Constants
        private const string CATEGORY_BASE_NAME = "Basic Math Post Processing";
        /// <summary>
        /// Both names go into the category description, but only a USAGE counter instance is
        /// created.
        /// </summary>
        public const string USAGE = "Usage (%)";
        public const string QUEUE_LENGTH = "Queue Length (%)";
        #endregion

        #endregion

        #region Fields
        /// <summary>
        /// True from the first registration until the last registration is removed.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Instance whose percentage the shared counter currently shows; null until an update
        /// exceeds the counter.
        /// </summary>
        private BasicMathProcessingBlockPostProcessing m_maxUsagePostProcessor;
        private IPerformanceCounter m_postProcessorUsageCounter;
        private IPerformanceMonitoringService m_performanceMonitoringService;
        private IPerformanceValueGetter m_postProcessorUsagePerformanceValueGetter;
        /// <summary>
        /// Latest percentage per registered instance, 0 right after registration.
        /// </summary>
        private readonly Dictionary<BasicMathProcessingBlockPostProcessing, long> m_usageDictionary = new Dictionary<BasicMathProcessingBlockPostProcessing, long>();

        #endregion

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="PostProcessingPerformanceMonitoring"/> class from being created.
        /// </summary>
        private PostProcessingPerformanceMonitoring()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the post processor.
        /// </summary>
        /// <param name="postProcessor">The post processor.</param>
        /// <param name="performanceMonitoringService">The performance monitoring service.</param>
        /// <param name="clientApplicationInstanceName">Name of the client application instance.</param>
        /// <exception cref="System.ArgumentNullException">
        /// postProcessor
        /// or
        /// performanceMonitoringService
        /// </exception>
        /// <exception cref="System.ArgumentException">There's already a post processor with the given name registered. - postProcessor</exception>
        public void RegisterPostProcessor(BasicMathProcessingBlockPostProcessing postProcessor, IPerformanceMonitoringService performanceMonitoringService, string clientApplicationInstanceName)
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
                // Each instance may be registered only once; a second registration throws.
                if (this.m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException("There's already a post processor with the given name registered.", nameof(postProcessor));
                }

                this.m_usageDictionary.Add(postProcessor, 0);

                // The shared counter is created by the first registration, inside the lock, so
                // registrations from two threads create it once.
                if (!this.m_initialized)
                {
                    // Only the service passed by the first registration is kept; later calls check
                    // their argument for null but do not use it.
                    this.m_performanceMonitoringService = performanceMonitoringService;

                    var counters = new LantariaPerformanceCounterDescriptionCollection();
                    counters.Add(USAGE, PerformanceCounterType.NumberOfItems32);
                    counters.Add(QUEUE_LENGTH, PerformanceCounterType.NumberOfItems32);

                    LantariaPerformanceCounterCategory postProcessorUsageCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counters);

                    // The counter range is 0 to 100, matching the percentages written to it.
                    this.m_postProcessorUsageCounter = postProcessorUsageCategory.CreateCounterInstance(USAGE, clientApplicationInstanceName, 0.0, 100.0);

                    this.m_postProcessorUsagePerformanceValueGetter = new PerformanceCounterValueGetter(this.m_postProcessorUsageCounter);
                    this.m_performanceMonitoringService.RegisterPerformanceValueGetter(this.m_postProcessorUsagePerformanceValueGetter);

                    this.m_initialized = true;
                }
            }
        }

        /// <summary>
        /// Unregisters the post processor.
        /// </summary>
        /// <param name="postProcessor">The post processor.</param>
        /// <exception cref="System.ArgumentNullException">postProcessor</exception>
        /// <exception cref="System.ArgumentException">There's no post processor with the given name registered. - postProcessor</exception>
        public void UnregisterPostProcessor(BasicMathProcessingBlockPostProcessing postProcessor)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }

            lock (m_lock)
            {
                // A second unregistration of the same instance throws.
                if (!this.m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException("There's no post processor with the given name registered.", nameof(postProcessor));
                }

                this.m_usageDictionary.Remove(postProcessor);

                // With no registrations left, the counter is reset, the getter is unregistered,
                // both are disposed, and m_initialized is cleared so the next registration starts
                // over.
                if (this.m_usageDictionary.Count == 0)
                {
                    this.m_postProcessorUsageCounter.RawValue = 0;

                    this.m_performanceMonitoringService.UnregisterPerformanceValueGetter(this.m_postProcessorUsagePerformanceValueGetter);
                    this.m_postProcessorUsagePerformanceValueGetter.Dispose();
                    this.m_postProcessorUsageCounter.Dispose();

                    this.m_initialized = false;
                    return;
                }

                // Only removing the instance the counter shows requires a new maximum; removing
                // any other instance leaves the counter as it is.
                if (postProcessor.Equals(this.m_maxUsagePostProcessor))
                {
                    this.m_maxUsagePostProcessor = this.GetPostProcessorWithMaxUsage();
                    this.m_postProcessorUsageCounter.RawValue = this.m_usageDictionary[this.m_maxUsagePostProcessor];
                }
            }
        }

        /// <summary>
        /// Updates the usage counter.
        /// </summary>
        /// <param name="postProcessor">The post processor.</param>
        /// <param name="workingTimeMs">The working time ms.</param>
        /// <param name="runningTimeMs">The running time ms.</param>
        /// <exception cref="System.ArgumentNullException">postProcessor</exception>
        /// <exception cref="System.ArgumentException">There's no post processor with the given name registered. - postProcessor</exception>
        public void UpdateUsageCounter(BasicMathProcessingBlockPostProcessing postProcessor, long workingTimeMs, long runningTimeMs)
        {
            if (postProcessor == null)
            {
                throw new ArgumentNullException(nameof(postProcessor));
            }

            lock (m_lock)
            {
                if (!this.m_usageDictionary.ContainsKey(postProcessor))
                {
                    throw new ArgumentException("There's no post processor with the given name registered.", nameof(postProcessor));
                }

                // Same truncating percentage that the post processor computes: working 30 of
                // running 120 gives 25, and a running time of zero gives 0.
                this.m_usageDictionary[postProcessor] = runningTimeMs == 0 ? 0 : (workingTimeMs * 100) / runningTimeMs;

                // A new maximum takes over the counter. Example: the counter shows 40 from A and B
                // reports 55, so the counter shows 55 and B becomes the max.
                if (this.m_usageDictionary[postProcessor] > this.m_postProcessorUsageCounter.RawValue)
                {
                    this.m_postProcessorUsageCounter.RawValue = this.m_usageDictionary[postProcessor];
                    this.m_maxUsagePostProcessor = postProcessor;
                }
                else if (postProcessor.Equals(this.m_maxUsagePostProcessor))
                {
                    // The shown instance reported an equal or lower value, so the maximum is
                    // recomputed over all entries. Example: A drops from 80 to 30 while B holds
                    // 50, so the counter then shows 50 from B.
                    this.m_maxUsagePostProcessor = this.GetPostProcessorWithMaxUsage();
                }
            }
        }

        private BasicMathProcessingBlockPostProcessing GetPostProcessorWithMaxUsage()
        {
            lock (m_lock)
            {
                BasicMathProcessingBlockPostProcessing result = null;
                // Starting at long.MinValue lets the first entry win, so any non-empty dictionary
                // yields an instance; on ties the entry enumerated first is kept.
                var maxValue = long.MinValue;
                foreach (KeyValuePair<BasicMathProcessingBlockPostProcessing, long> pair in this.m_usageDictionary)
                {
                    if (pair.Value > maxValue)
                    {
                        maxValue = pair.Value;
                        result = pair.Key;
                    }
                }

                // An empty dictionary returns null and leaves the counter untouched.
                if (result != null)
                {
                    // Writing the counter here means every caller gets the recomputed maximum
                    // shown, not only the returned instance.
                    this.m_postProcessorUsageCounter.RawValue = this.m_usageDictionary[result];
                }

                return result;
            }
        }

        /// <summary>
        /// Unregisters and releases the usage performance value getter.
        /// </summary>
        public void Dispose()
        {
            // The null-conditional calls cover a monitor that never had a registration.
            this.m_performanceMonitoringService?.UnregisterPerformanceValueGetter(this.m_postProcessorUsagePerformanceValueGetter);
            this.m_postProcessorUsagePerformanceValueGetter?.Dispose();
        }

        #endregion
    }
}
