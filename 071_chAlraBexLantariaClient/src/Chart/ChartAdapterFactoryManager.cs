using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class ChartAdapterFactoryManager
    {
        /// <summary>
        /// Process-wide registry; every chart resolves its adapter through this single instance.
        /// </summary>
        public static ChartAdapterFactoryManager Instance
        {
            get { return m_instance; }
        }

        private ChartAdapterFactoryManager()
        {
        }

        /// <summary>
        /// Creates a chart adapter based on the specified chart.
        /// </summary>
        /// <typeparam name="T">The expected type of the chart adapter</typeparam>
        public T CreateChartAdapter<T>(Chart chart) where T : IChartAdapter
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }
            
            // Look for the factories with the highest priority supporting the given chart
            IChartAdapterFactory applicableFactory;
            lock (m_lock)
            {
                // Highest priority wins; among equal priorities the first registered wins, because
                // the sort is stable.
                applicableFactory = m_factories
                    .OrderByDescending(f => f.GetFactoryPriority())
                    .FirstOrDefault(f => f.IsApplicable(chart));
            }
            if (applicableFactory != null)
            {
                // Created outside the lock so that factory code cannot deadlock with registration.
                IChartAdapter createdChartAdapter = applicableFactory.CreateChartAdapter(chart);
                if (createdChartAdapter is T)
                {
                    return (T) createdChartAdapter;
                }

                _logger.Warning(
                    "The chart adapter {0} created an adapter {1} which doesn't inherit from the wanted type {2}",
                    applicableFactory.GetType().FullName, createdChartAdapter == null ? "null" : createdChartAdapter.GetType().FullName,
                    typeof (T).FullName);
            }
            else
            {
                _logger.Warning(
                    "No chart adapter factory support the given chart {0}",
                    chart.GetType().FullName);
            }
            // Callers receive null when no factory fits or the created type differs from T; the
            // charts above then throw NotSupportedException.
            return default(T);
        }

        /// <summary>
        /// Registers a new factory by adding it to the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to register</param>
        public void RegisterFactory(IChartAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // No duplicate check; a factory added twice stays listed twice until it is removed
                // twice.
                m_factories.Add(factory);
            }
        }

        /// <summary>
        /// Unregisters a factory by removing it from the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to unregister</param>
        public void UnregisterFactory(IChartAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // Unknown factories are ignored rather than reported.
                if (m_factories.Contains(factory))
                {
                    m_factories.Remove(factory);
                }
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(
            MethodInfo.GetCurrentMethod().DeclaringType);

        private static readonly ChartAdapterFactoryManager m_instance = new ChartAdapterFactoryManager();
        private readonly List<IChartAdapterFactory> m_factories = new List<IChartAdapterFactory>();
        private readonly object m_lock = new object();
    }
}
