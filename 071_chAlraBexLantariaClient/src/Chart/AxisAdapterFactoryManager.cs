using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class AxisAdapterFactoryManager
    {
        /// <summary>
        /// Process-wide registry; every caller shares one factory list.
        /// </summary>
        public static AxisAdapterFactoryManager Instance { get; } = new AxisAdapterFactoryManager();
        private AxisAdapterFactoryManager()
        {
        }

        /// <summary>
        /// Creates an axis adapter based on the specified chart and chart axis.
        /// </summary>
        /// <typeparam name="T">The expected type of the axis adapter</typeparam>
        public T CreateAxisAdapter<T>(Chart chart, ChartAxis chartAxis, int? axisIndex = null) where T : IAxisAdapter
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }

            if (chartAxis == null)
            {
                throw new ArgumentNullException("chartAxis");
            }

            // Look for the factories with the highest priority supporting the given chart
            IAxisAdapterFactory applicableFactory;
            lock (m_lock)
            {
                // Order is taken under the lock so a concurrent register or unregister cannot
                // change the list during the scan. Factories with equal priority keep registration
                // order because OrderByDescending is stable.
                applicableFactory = m_factories
                    .OrderByDescending(f => f.GetFactoryPriority())
                    .FirstOrDefault(f => f.IsApplicable(chart, chartAxis));
            }
            if (applicableFactory != null)
            {
                // The factory is called outside the lock, so a slow or re-entrant factory does not
                // block registration.
                IAxisAdapter createdAxisAdapter = applicableFactory.CreateAxisAdapter(chart, chartAxis, axisIndex);
                if (createdAxisAdapter is T)
                {
                    return (T)createdAxisAdapter;
                }

                _logger.Warning(
                    "The axis adapter {0} created an adapter {1} which doesn't inherit from the wanted type {2}",
                    applicableFactory.GetType().FullName, createdAxisAdapter == null ? "null" : createdAxisAdapter.GetType().FullName,
                    typeof(T).FullName);
            }
            else
            {
                _logger.Warning(
                    "No axis adapter factory support the given chart {0} and chart axis {1} with axis index: {2}",
                    chart.GetType().FullName, chartAxis.GetType().FullName, axisIndex);
            }
            // Missing or mismatched adapters yield null, or the default of T, after a warning;
            // callers must check the result.
            return default(T);
        }

        /// <summary>
        /// Registers a new factory by adding it to the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to register</param>
        public void RegisterFactory(IAxisAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // Duplicates are not rejected; the same factory registered twice is checked twice.
                m_factories.Add(factory);
            }
        }

        /// <summary>
        /// Unregisters a factory by removing it from the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to unregister</param>
        public void UnregisterFactory(IAxisAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // Removing a factory that is not registered is a no-op; only the first of any
                // duplicates is removed.
                if (m_factories.Contains(factory))
                {
                    m_factories.Remove(factory);
                }
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(
            MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly List<IAxisAdapterFactory> m_factories = new List<IAxisAdapterFactory>();
        private readonly object m_lock = new object();
    }
}
