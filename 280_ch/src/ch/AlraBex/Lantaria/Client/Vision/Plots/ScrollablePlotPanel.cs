/*
 * Chooses the split-mode descriptor that each series document model uses for the current time
 * range, stores it on the model, then asks the plot data manager to refresh that series.
 * SeriesSplitModeManager registers descriptor factories in one process-wide registry and asks that
 * registry for a descriptor on every update. The registry orders its factories by Priority,
 * highest first, and uses the first one whose IsApplicable accepts the model and time range.
 * Time-range factories have priority 1 and produce time-range descriptors. The dynamic factory has
 * priority 0, accepts every model and produces data-entity descriptors, so it acts as the
 * fallback.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;

namespace ch.AlraBex.Lantaria.Client.Vision.Plots
{
    /// <summary>
    /// Time-range factory variant whose reference dimension is the correlation plot's X trend
    /// dimension instead of the base dimension.
    /// </summary>
    internal class CorrelationPlotSplitModeDescriptorFactory : TimeRangeSplitModeDescriptorFactory<CorrelationPlotModel>
    {
        protected override SeriesDimensionType GetReferenceDimensionType(CorrelationPlotModel correlationPlotModel)
        {
            return correlationPlotModel.TrendXDimensionType;
        }
    }

    /// <summary>
    /// Lowest-priority factory; because IsApplicable always returns true, any lookup that reaches
    /// it succeeds.
    /// </summary>
    internal class DynamicPlotSplitModeDescriptorFactory : ISeriesSplitModeDescriptorFactory
    {
        public int Priority
        {
            get { return 0; }
        }

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, TimeRangeModel timeRangeModel)
        {
            return true;
        }

        public ISeriesSplitModeDescriptor CreateDescriptor(TimeRangeModel timeRangeModel, SeriesDocumentModel seriesDocumentModel)
        {
            // The descriptors come from the time range at this moment, and are empty in live-data
            // mode or when the custom period is All.
            return new DataEntitySplitModeDescriptor(timeRangeModel.GetTimeRangeDescriptors());
        }
    }

    /// <summary>
    /// Keeps the split-mode descriptor of series document models in step with the time range model,
    /// and triggers the data refresh through the plot data manager.
    /// </summary>
    public class SeriesSplitModeManager
    {
        private readonly PlotDataManager m_plotDataManager;

        /// <summary>
        /// May be null at construction or later; the update methods check it and throw
        /// NotSupportedException instead of proceeding.
        /// </summary>
        public TimeRangeModel TimeRangeModel { get; set; }

        public SeriesSplitModeManager(PlotDataManager plotDataManager, TimeRangeModel timeRangeModel)
        {
            if (plotDataManager == null)
            {
                throw new System.ArgumentNullException("Plot data manager has to be set in CimSeriesSplitModeManager");
            }

            m_plotDataManager = plotDataManager;
            TimeRangeModel = timeRangeModel;

            // The registry is a static singleton, so each constructed manager adds these five
            // factories to it again; OrderByDescending keeps registration order among equal
            // priorities, so among duplicates the earlier registered applicable factory is picked.
            SeriesSplitModeManagerFactoryConcrete.Instance.RegisterFactory(new DynamicPlotSplitModeDescriptorFactory());
            SeriesSplitModeManagerFactoryConcrete.Instance.RegisterFactory(new TimeRangeSplitModeDescriptorFactory<TrendPlotModel>());
            SeriesSplitModeManagerFactoryConcrete.Instance.RegisterFactory(new CorrelationPlotSplitModeDescriptorFactory());
            SeriesSplitModeManagerFactoryConcrete.Instance.RegisterFactory(new TimeRangeSplitModeDescriptorFactory<PolarPlotModel>());
            SeriesSplitModeManagerFactoryConcrete.Instance.RegisterFactory(new TimeRangeSplitModeDescriptorFactory<ShaftCenterlinePlotModel>());
        }

        public void UpdateAllSeriesDocumentModels()
        {
            if (TimeRangeModel == null)
            {
                throw new System.NotSupportedException("The time range model has to be set to update the series");
            }

            // The null check above runs once before the loop, and UpdateSeriesDocumentModel
            // repeats it for each model.
            foreach (var model in m_plotDataManager.SeriesDocumentModels)
            {
                UpdateSeriesDocumentModel(model);
            }
        }

        public void UpdateSeriesDocumentModel(SeriesDocumentModel model)
        {
            if (TimeRangeModel == null)
            {
                throw new System.NotSupportedException("The time range model has to be set to update the series");
            }

            // The descriptor is assigned before UpdateSeries so that the refresh runs on a model
            // already carrying the split mode derived from the current time range.
            SetSeriesDocumentModelDescriptor(model);
            m_plotDataManager.UpdateSeries(model);
        }

        internal void SetSeriesDocumentModelDescriptor(SeriesDocumentModel seriesDocumentModel)
        {
            if (SeriesSplitModeManagerFactoryConcrete.Instance.TryCreateDescriptors(TimeRangeModel, seriesDocumentModel, out var actualDescriptor))
            {
                seriesDocumentModel.SplitModeDescriptor = actualDescriptor;
                return;
            }

            // Reached only if no registered factory is applicable, which cannot happen while the
            // always-applicable dynamic factory stays registered.
            throw new System.NotSupportedException("None of the factories in PlotViewModel used to manage plots could handle the type of criteria");
        }
    }

    /// <summary>
    /// Process-wide registry of descriptor factories, guarded by a reader-writer lock so lookups
    /// can run together while registration and removal are exclusive.
    /// </summary>
    internal class SeriesSplitModeManagerFactoryConcrete
    {
        public static SeriesSplitModeManagerFactoryConcrete Instance => m_instance;

        #region Constructor

        private SeriesSplitModeManagerFactoryConcrete()
        {
        }

        #endregion Constructor

        #region Public Methods

        public void RegisterFactory(ISeriesSplitModeDescriptorFactory factory)
        {
            m_lock.EnterWriteLock();

            try
            {
                m_factories.Add(factory);
            }
            finally
            {
                m_lock.ExitWriteLock();
            }
        }

        public void UnregisterFactory(ISeriesSplitModeDescriptorFactory factory)
        {
            m_lock.EnterWriteLock();

            try
            {
                // Remove deletes only the first matching entry, so a factory registered twice is
                // still present once after one call.
                if (m_factories.Contains(factory))
                {
                    m_factories.Remove(factory);
                }
            }
            finally
            {
                m_lock.ExitWriteLock();
            }
        }

        public bool TryCreateDescriptors(TimeRangeModel timeRangeModel, SeriesDocumentModel seriesDocumentModel, out ISeriesSplitModeDescriptor descriptor)
        {
            m_lock.EnterReadLock();

            var matchingFactory = default(ISeriesSplitModeDescriptorFactory);
            try
            {
                // Example: with factories of priority 0, 1, 1 registered in that order, the two
                // priority-1 factories are tried in registration order and then the priority-0
                // one; the first whose IsApplicable returns true is chosen.
                matchingFactory = m_factories.OrderByDescending(f => f.Priority)
                    .FirstOrDefault(f => f.IsApplicable(seriesDocumentModel, timeRangeModel));
            }
            finally
            {
                m_lock.ExitReadLock();
            }

            if (matchingFactory == null)
            {
                descriptor = null;
                return false;
            }

            // CreateDescriptor runs after the read lock is released, so a factory's creation work
            // does not hold up registrations.
            descriptor = matchingFactory.CreateDescriptor(timeRangeModel, seriesDocumentModel);
            return true;
        }

        #endregion Public Methods

        #region Private Fields

        private readonly List<ISeriesSplitModeDescriptorFactory> m_factories = new List<ISeriesSplitModeDescriptorFactory>();
        private static readonly SeriesSplitModeManagerFactoryConcrete m_instance = new SeriesSplitModeManagerFactoryConcrete();
        /// <summary>
        /// SupportsRecursion lets a thread that already holds the lock enter it again instead of
        /// getting a LockRecursionException.
        /// </summary>
        private readonly System.Threading.ReaderWriterLockSlim m_lock = new System.Threading.ReaderWriterLockSlim(System.Threading.LockRecursionPolicy.SupportsRecursion);

        #endregion Private Fields
    }

    internal partial class TimeRangeSplitModeDescriptorFactory<ConcreteType> : ISeriesSplitModeDescriptorFactory where ConcreteType : PlotModel
    {
        /// <summary>
        /// Priority 1 ranks every time-range factory above the dynamic fallback.
        /// </summary>
        public int Priority
        {
            get { return 1; }
        }

        public ISeriesSplitModeDescriptor CreateDescriptor(TimeRangeModel timeRangeModel, SeriesDocumentModel seriesDocumentModel)
        {
            // Guards direct calls that bypass the registry, which calls CreateDescriptor only
            // after IsApplicable has succeeded.
            if (!IsApplicable(seriesDocumentModel, timeRangeModel))
            {
                throw new System.ArgumentException("The given criterion is not applicable in this SeriesSplitModeManagerFactory");
            }

            return new TimeRangeSplitModeDescriptor(timeRangeModel.GetTimeRangeDescriptors());
        }

        /// <summary>
        /// The default reference dimension is the plot model's base dimension;
        /// CorrelationPlotSplitModeDescriptorFactory overrides it.
        /// </summary>
        protected virtual SeriesDimensionType GetReferenceDimensionType(ConcreteType seriesDocumentModel)
        {
            return seriesDocumentModel.BaseDimensionType;
        }
    }
}
