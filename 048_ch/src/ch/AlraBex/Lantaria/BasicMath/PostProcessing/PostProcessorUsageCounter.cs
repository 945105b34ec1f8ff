/*
 * Keeps one process-wide performance counter showing the highest usage percentage among all
 * registered math post-processors. The first registration creates the counter instance and
 * registers a value getter with the monitoring service. Each processor stores its latest
 * percentage in a dictionary, and the counter follows the largest value. Removing the last
 * processor zeroes and disposes the counter and clears the initialized flag, so the next
 * registration builds it again. All state is changed under one static lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

internal class PostProcessorUsageCounter : IDisposable
{
    private const string CATEGORY_BASE_NAME = "Math Post Processing";
    public const string USAGE = "Usage (%)";
    public const string QUEUE_LENGTH = "Queue Length (%)";

    /// <summary>
    /// Guards the dictionary, the counter and the max-usage tracking across all callers.
    /// </summary>
    private static readonly object m_lock = new object();

    private bool m_initialized;

    /// <summary>
    /// Processor whose value the counter currently shows; used to rescan when that processor's
    /// usage drops or it is removed.
    /// </summary>
    private BasicMathProcessingBlockPostProcessing m_maxUsagePostProcessor;

    private IPerformanceCounter m_postProcessorUsageCounter;
    private IPerformanceMonitoringService m_performanceMonitoringService;
    private IPerformanceValueGetter m_postProcessorUsagePerformanceValueGetter;

    private readonly Dictionary<BasicMathProcessingBlockPostProcessing, long> m_usageDictionary = new Dictionary<BasicMathProcessingBlockPostProcessing, long>();

    private PostProcessorUsageCounter() { }

    public void RegisterPostProcessor(BasicMathProcessingBlockPostProcessing postProcessor,
        IPerformanceMonitoringService performanceMonitoringService,
        string clientApplicationInstanceName)
    {
        if (postProcessor == null)
            throw new ArgumentNullException(nameof(postProcessor));

        if (performanceMonitoringService == null)
            throw new ArgumentNullException(nameof(performanceMonitoringService));

        lock (m_lock)
        {
            if (m_usageDictionary.ContainsKey(postProcessor))
                throw new ArgumentException("Processor already registered.", nameof(postProcessor));

            m_usageDictionary.Add(postProcessor, 0);

            // Only the first registration after setup or teardown uses the given service and
            // instance name; later registrations reuse the existing counter.
            if (!m_initialized)
            {
                m_performanceMonitoringService = performanceMonitoringService;

                var desc = new LantariaPerformanceCounterDescriptionCollection();
                desc.Add(USAGE, PerformanceCounterType.NumberOfItems32);
                desc.Add(QUEUE_LENGTH, PerformanceCounterType.NumberOfItems32);
                var postProcessorCounterCategory =
                    new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, desc);
                m_postProcessorUsageCounter = postProcessorCounterCategory.CreateCounterInstance(USAGE, clientApplicationInstanceName, 0, 100,
                    DalneTorWorkingMode.CloudAnalysis.ToString(), LantariaOperationMode.Configuration.ToString());
                m_postProcessorUsagePerformanceValueGetter = new PerformanceCounterValueGetter(m_postProcessorUsageCounter);
                m_performanceMonitoringService.RegisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);

                m_initialized = true;
            }
        }
    }

    public void UnregisterPostProcessor(BasicMathProcessingBlockPostProcessing postProcessor)
    {
        if (postProcessor == null)
            throw new ArgumentNullException(nameof(postProcessor));

        lock (m_lock)
        {
            if (!m_usageDictionary.ContainsKey(postProcessor))
                throw new ArgumentException("Processor not registered.", nameof(postProcessor));

            m_usageDictionary.Remove(postProcessor);

            // Tear down once nothing is registered, so the counter does not keep showing a stale
            // value.
            if (m_usageDictionary.Count == 0)
            {
                m_postProcessorUsageCounter.RawValue = 0;

                m_performanceMonitoringService.UnregisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);
                m_postProcessorUsagePerformanceValueGetter.Dispose();
                m_postProcessorUsageCounter.Dispose();

                m_initialized = false;
                return;
            }

            // The removed processor held the maximum, so the next highest value must be shown
            // instead.
            if (postProcessor.Equals(m_maxUsagePostProcessor))
            {
                m_maxUsagePostProcessor = GetPostProcessorWithMaxUsage();
                m_postProcessorUsageCounter.RawValue = m_usageDictionary[m_maxUsagePostProcessor];
            }
        }
    }

    public void UpdateUsageCounter(BasicMathProcessingBlockPostProcessing postProcessor, long workingTimeMs, long runningTimeMs)
    {
        if (postProcessor == null)
            throw new ArgumentNullException(nameof(postProcessor));

        lock (m_lock)
        {
            if (!m_usageDictionary.ContainsKey(postProcessor))
                throw new ArgumentException("Processor not registered.", nameof(postProcessor));

            // Integer percentage, truncated; for example, 333 ms of 1000 ms gives 33. A
            // zero-length window gives 0 instead of dividing by zero.
            m_usageDictionary[postProcessor] = runningTimeMs == 0 ? 0 : workingTimeMs * 100 / runningTimeMs;
            // A new highest value is shown at once, and this processor becomes the tracked
            // maximum.
            if (m_usageDictionary[postProcessor] > m_postProcessorUsageCounter.RawValue)
            {
                m_postProcessorUsageCounter.RawValue = m_usageDictionary[postProcessor];
                m_maxUsagePostProcessor = postProcessor;
                return;
            }

            // The tracked maximum went down, so a rescan is needed; the rescan also writes the new
            // maximum to the counter, so the shown value can fall.
            if (postProcessor.Equals(m_maxUsagePostProcessor))
            {
                m_maxUsagePostProcessor = GetPostProcessorWithMaxUsage();
            }
        }
    }

    public void Dispose()
    {
        m_performanceMonitoringService?.UnregisterPerformanceValueGetter(m_postProcessorUsagePerformanceValueGetter);
        m_postProcessorUsagePerformanceValueGetter?.Dispose();
    }

    /// <summary>
    /// Linear scan; starting at long.MinValue lets any stored value, including 0, win. On ties the
    /// first entry found is kept. It returns null only when the dictionary is empty. Re-entering
    /// the lock from callers that already hold it is allowed by Monitor.
    /// </summary>
    private BasicMathProcessingBlockPostProcessing GetPostProcessorWithMaxUsage()
    {
        lock (m_lock)
        {
            BasicMathProcessingBlockPostProcessing postProcessor = null;
            long maxUsage = long.MinValue;
            foreach (var pair in m_usageDictionary)
            {
                if (pair.Value > maxUsage)
                {
                    maxUsage = pair.Value;
                    postProcessor = pair.Key;
                }
            }

            if (postProcessor != null)
                m_postProcessorUsageCounter.RawValue = m_usageDictionary[postProcessor];

            return postProcessor;
        }
    }

    public static PostProcessorUsageCounter Instance { get; } = new PostProcessorUsageCounter();
}
