using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class ChartSeriesAdapterFactoryManager
    {
        public static ChartSeriesAdapterFactoryManager Instance { get; } = new ChartSeriesAdapterFactoryManager();
        private ChartSeriesAdapterFactoryManager()
        {
        }

        /// <summary>
        /// Creates a chart series adapter based on the specified series and base chart series.
        /// </summary>
        /// <typeparam name="T">The expected type of the chart series adapter</typeparam>
        public T CreateChartSeriesAdapter<T>(IDataSeries series, ChartSeries baseSeries,
            params object[] additionalConstructorArgs) where T : IChartSeriesAdapter
        {
            // Only baseSeries is checked; series may be null for the lookup, and the warning below
            // handles it.
            if (baseSeries == null)
            {
                throw new ArgumentNullException("baseSeries");
            }
            
            // Look for the factories with the highest priority supporting the given series
            IChartSeriesAdapterFactory applicableFactory;
            lock (m_lock)
            {
                // The selection snapshot is taken under the lock; the highest priority applicable
                // factory wins, with ties going to registration order.
                applicableFactory = m_factories
                    .OrderByDescending(f => f.GetFactoryPriority())
                    .FirstOrDefault(f => f.IsApplicable(series, baseSeries));
            }
            if (applicableFactory != null)
            {
                // Extra constructor arguments pass through unchanged to the chosen factory.
                IChartSeriesAdapter createdChartSeriesAdapter = applicableFactory
                    .CreateChartSeriesAdapter(series, baseSeries, additionalConstructorArgs);
                if (createdChartSeriesAdapter is T)
                {
                    return (T)createdChartSeriesAdapter;
                }

                _logger.Warning(
                    "The chart series adapter {0} created an adapter {1} which doesn't inherit from the wanted type {2}",
                    applicableFactory.GetType().FullName,
                    createdChartSeriesAdapter == null ? "null" : createdChartSeriesAdapter.GetType().FullName,
                    typeof(T).FullName);
            }
            else
            {
                _logger.Warning(
                    "No chart series adapter factory supports the given series {0} and base chart series {1}",
                    series == null ? "null" : series.GetType().FullName, baseSeries.GetType().FullName);
            }
            // Callers must handle the null, or default, result that follows either warning.
            return default(T);
        }

        /// <summary>
        /// Registers a new factory by adding it to the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to register</param>
        public void RegisterFactory(IChartSeriesAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // The same factory can be registered more than once; nothing deduplicates it.
                m_factories.Add(factory);
            }
        }

        /// <summary>
        /// Unregisters a factory by removing it from the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to unregister</param>
        public void UnregisterFactory(IChartSeriesAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // Removing a factory that is absent does nothing; one call removes one occurrence.
                if (m_factories.Contains(factory))
                {
                    m_factories.Remove(factory);
                }
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(
            MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly List<IChartSeriesAdapterFactory> m_factories = new List<IChartSeriesAdapterFactory>();
        private readonly object m_lock = new object();
    }
}
