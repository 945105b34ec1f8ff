using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class ChartSurfaceAdapterFactoryManager
    {
        /// <summary>
        /// Shared registry for surface adapters used by the 3D charts.
        /// </summary>
        public static ChartSurfaceAdapterFactoryManager Instance
        {
            get { return m_instance; }
        }

        private ChartSurfaceAdapterFactoryManager()
        {
        }

        /// <summary>
        /// Creates a chart surface adapter based on the specified series and surface
        /// </summary>
        /// <param name="series">The series associated to the adapter</param>
        /// <param name="baseSurface">The surface used to creat the adapter</param>
        /// <typeparam name="T">The expected type of the chart surface adapter</typeparam>
        /// <returns>An instance of the chart surface adapter that respect the wanted type</returns>
        public T CreateChartSurfaceAdapter<T>(ISeries series, ChartSurface baseSurface)
            where T : IChartSurfaceAdapter
        {
            // Both arguments are required here, unlike in the series manager, because IsApplicable
            // and the log message use each one.
            if (series == null)
            {
                throw new ArgumentNullException("series");
            }

            if (baseSurface == null)
            {
                throw new ArgumentNullException("baseSurface");
            }

            // Look for the factories with the highest priority supporting the parameters
            IChartSurfaceAdapterFactory applicableFactory;
            lock (m_lock)
            {
                // Chooses the applicable factory with the highest priority; on equal priority the
                // earliest registered wins, since the ordering is stable.
                applicableFactory = m_factories
                    .OrderByDescending(f => f.GetFactoryPriority())
                    .FirstOrDefault(f => f.IsApplicable(series, baseSurface));
            }

            if (applicableFactory != null)
            {
                // Called outside the lock, so a factory may register or unregister factories
                // without deadlocking.
                IChartSurfaceAdapter createdChartSurfaceAdapter =
                    applicableFactory.CreateChartSurfaceAdapter(series, baseSurface);
                // A null result fails this test and falls through to the warning, reporting it as
                // "null".
                if (createdChartSurfaceAdapter is T)
                {
                    return (T)createdChartSurfaceAdapter;
                }

                _logger.Warning(
                    "The chart surface adapter {0} created an adapter {1} which doesn't inherit from the wanted type {2}",
                    applicableFactory.GetType().FullName,
                    createdChartSurfaceAdapter == null ? "null" : createdChartSurfaceAdapter.GetType().FullName,
                    typeof(T).FullName);
            }
            else
            {
                _logger.Warning("No chart surface adapter factory supports the given parameters " +
                    "(the parameters type are: {0}, {1})",
                    series.GetType().FullName, baseSurface.GetType().FullName);
            }

            // Null, or the default of T, signals failure; no exception is thrown.
            return default(T);
        }

        /// <summary>
        /// Registers a new factory by adding it to the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to register</param>
        public void RegisterFactory(IChartSurfaceAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // Registration order matters only as the tie-breaker between equal priorities.
                m_factories.Add(factory);
            }
        }

        /// <summary>
        /// Unregisters a factory by removing it from the internal list of factories.
        /// </summary>
        /// <param name="factory">The factory to unregister</param>
        public void UnregisterFactory(IChartSurfaceAdapterFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            lock (m_lock)
            {
                // The Contains check makes unregistering an unknown factory a no-op.
                if (m_factories.Contains(factory))
                {
                    m_factories.Remove(factory);
                }
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(
            MethodInfo.GetCurrentMethod().DeclaringType);

        private static readonly ChartSurfaceAdapterFactoryManager m_instance = new ChartSurfaceAdapterFactoryManager();
        private readonly List<IChartSurfaceAdapterFactory> m_factories = new List<IChartSurfaceAdapterFactory>();
        private readonly object m_lock = new object();
    }
}
