/*
 * Keeps a registry of per-series plot measurement objects, keyed by each series' data identifier,
 * together with PhysicalQuantityInfo entries that group the float dimensions of those series by
 * physical quantity. Adding series creates measurements through the factory manager and passes
 * GetPhysicalQuantityInfo as a callback, which registers each dimension with an info and, when
 * sharing is enabled, aligns its unit and rectifier with dimensions already there. Removing series
 * unregisters their dimensions, drops infos left empty, raises an event and then disposes the
 * measurements. One recursive ReaderWriterLockSlim guards both collections, and the add, bulk
 * remove and clear paths raise their events only after releasing it.
 */
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lantaria.Client.Series;

    #endregion Using Directives

    public class PlotMeasurementsGroup
    {
        /// <summary>
        /// Receives the full list returned by AddMeasurementsForSeries, including measurements that
        /// already existed, and fires even when that list is empty.
        /// </summary>
        public event EventHandler<PlotMeasurementsGroup, EventArgs<IEnumerable<SingleDataPlotMeasurements>>> MeasurementAdded;

        public event EventHandler<PlotMeasurementsGroup, EventArgs<IEnumerable<SingleDataPlotMeasurements>>> MeasurementRemoved;

        public event EventHandler<PlotMeasurementsGroup, EventArgs> AllMeasurementRemoved;

        /// <summary>
        /// Returns an array copied under the read lock, so callers can enumerate it while other
        /// threads add or remove.
        /// </summary>
        public IEnumerable<SingleDataPlotMeasurements> Measurements
        {
            get
            {
                m_lock.EnterReadLock();
                try
                {
                    return m_measurements.Values.ToArray();
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
            }
        }

        public IEnumerable<PhysicalQuantityInfo> PhysicalQuantityInfos
        {
            get
            {
                m_lock.EnterReadLock();
                try
                {
                    return m_physicalQuantityInfos.ToList().AsReadOnly();
                }
                finally
                {
                    // PhysicalQuantityInfos hands out a read-only view of a snapshot copy, so
                    // enumerating it after the read lock is released does not race with
                    // writers.
                    m_lock.ExitReadLock();
                }
            }
        }


        #region Private Fields

        /// <summary>
        /// Fixed at construction; when true, dimensions with the same physical quantity are
        /// attached to one shared info, otherwise each dimension gets its own.
        /// </summary>
        private readonly bool m_sharePhysicalQuantityInfo;

        /// <summary>
        /// A series whose identifier is already present reuses the existing entry instead of
        /// getting a new one.
        /// </summary>
        private readonly Dictionary<ISeriesDataIdentifier, SingleDataPlotMeasurements> m_measurements =
            new Dictionary<ISeriesDataIdentifier, SingleDataPlotMeasurements>();

        private readonly List<PhysicalQuantityInfo> m_physicalQuantityInfos =
            new List<PhysicalQuantityInfo>();

        /// <summary>
        /// SupportsRecursion lets a thread that holds the write lock take it again or take the read
        /// lock, for example from a MeasurementRemoved handler raised inside
        /// RemoveMeasurementForSeriesDescriptor.
        /// </summary>
        private readonly ReaderWriterLockSlim m_lock =
            new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #endregion Private Fields

        #region Constructor

        public PlotMeasurementsGroup(bool sharePhysicalQuantityInfo)
        {
            this.m_sharePhysicalQuantityInfo = sharePhysicalQuantityInfo;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns one entry per input series, in input order; a repeated identifier yields the
        /// same instance twice. Mode, timeout and live flag are applied only to newly created
        /// measurements, so existing ones keep their earlier settings.
        /// </summary>
        public IEnumerable<SingleDataPlotMeasurements> AddMeasurementsForSeries(
            IEnumerable<ISeries> seriesList,
            DataSettingMode dataSettingMode,
            TimeSpan validityTimeout,
            bool isLiveData,
            DateTime? currentDisplayDateTime)
        {
            List<SingleDataPlotMeasurements> ret = new List<SingleDataPlotMeasurements>();

            this.m_lock.EnterWriteLock();
            try
            {
                foreach (var seriesDescriptor in seriesList)
                {
                    SingleDataPlotMeasurements measurements;

                    if (!m_measurements.TryGetValue(seriesDescriptor.DataIdentifier, out measurements))
                    {
                        measurements =
                            SingleDataPlotMeasurementsFactoryManager.CreateSingleDataPlotMeasurements(
                                seriesDescriptor,
                                currentDisplayDateTime,
                                GetPhysicalQuantityInfo);

                        measurements.DataSettingMode = dataSettingMode;
                        measurements.ValidityTimeout = validityTimeout;
                        measurements.IsLiveData = isLiveData;

                        m_measurements.Add(seriesDescriptor.DataIdentifier, measurements);
                    }

                    ret.Add(measurements);
                }
            }
            finally
            {
                this.m_lock.ExitWriteLock();
            }

            // Raised after the write lock is released.
            NotifyMeasurementAdded(ret);

            return ret;
        }

        /// <summary>
        /// Series whose identifier is not registered are skipped.
        /// </summary>
        public void RemoveMeasurementsForSeries(IEnumerable<ISeries> seriesList)
        {
            var removedList = new List<SingleDataPlotMeasurements>();

            this.m_lock.EnterWriteLock();
            try
            {
                foreach (var seriesDescriptor in seriesList)
                {
                    if (m_measurements.TryGetValue(seriesDescriptor.DataIdentifier, out var measurements))
                    {
                        // Copied to an array first because the loop below changes the info lists
                        // that these dimensions belong to.
                        var removedSeriesDimension = measurements.PlotMeasurementDimensions.Select(pmd => pmd.SeriesDimension).ToArray();
                        for (var i=0; i<removedSeriesDimension.Length; i++)
                        {
                            var seriesDimension = removedSeriesDimension[i];
                            // Dimensions are matched to the info they were registered with by
                            // GetPhysicalQuantityInfo.
                            var physicalQuantity = m_physicalQuantityInfos.FirstOrDefault(i => i.SeriesDimensions.Contains(seriesDimension));
                            if (physicalQuantity != null)
                            {
                                physicalQuantity.SeriesDimensions.Remove(seriesDimension);
                                // Once an info loses its last dimension it leaves the list, so the
                                // next matching dimension gets a fresh info from
                                // GetPhysicalQuantityInfo.
                                if (!physicalQuantity.SeriesDimensions.Any())
                                {
                                    m_physicalQuantityInfos.Remove(physicalQuantity);
                                }
                            }
                        }
                        removedList.Add(measurements);
                        m_measurements.Remove(seriesDescriptor.DataIdentifier);
                    }
                }
            }
            finally
            {
                this.m_lock.ExitWriteLock();
            }


            // Handlers see the removed measurements before they are disposed. The event also fires
            // when nothing matched.
            NotifyMeasurementRemoved(removedList);

            foreach (var m in removedList)
            {
                m.Dispose();
            }
        }

        /// <summary>
        /// Only drops the dictionary entry: dimensions stay registered with their infos, the
        /// measurement is not disposed, and the event is raised while the write lock is still held.
        /// </summary>
        public void RemoveMeasurementForSeriesDescriptor(SeriesDescriptor seriesDescriptor)
        {
            this.m_lock.EnterWriteLock();
            try
            {
                if (m_measurements.TryGetValue(seriesDescriptor.DataIdentifier, out var measurements))
                {
                    m_measurements.Remove(seriesDescriptor.DataIdentifier);
                    NotifyMeasurementRemoved(new[] { measurements });
                }
            }
            finally
            {
                this.m_lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Infos stay in the list with empty dimension sets. With sharing on, a later dimension of
        /// the same quantity finds its old info, skips the unit and rectifier alignment because the
        /// set is empty, and reuses it.
        /// </summary>
        public void RemoveAllMeasurements()
        {
            this.m_lock.EnterWriteLock();
            try
            {
                this.m_measurements.Values.ForEach(m => m.Dispose());
                this.m_measurements.Clear();
                this.m_physicalQuantityInfos.ForEach(pqi => pqi.SeriesDimensions.Clear());
            }
            finally
            {
                this.m_lock.ExitWriteLock();
            }
            NotifyAllMeasurementRemoved();
        }

        /// <summary>
        /// Appended without a duplicate check; with sharing, GetPhysicalQuantityInfo uses the
        /// earliest entry for a quantity.
        /// </summary>
        public void AddPhysicalQuantityInfo(PhysicalQuantityInfo physicalQuantityInfo)
        {
            this.m_lock.EnterWriteLock();
            try
            {
                this.m_physicalQuantityInfos.Add(physicalQuantityInfo);
            }
            finally
            {
                this.m_lock.ExitWriteLock();
            }
        }

        public bool TryGetMeasurementForSeries(IDataSeries series, out SingleDataPlotMeasurements plotMeasurements)
        {
            this.m_lock.EnterReadLock();
            try
            {
                return this.m_measurements.TryGetValue(series.DataIdentifier, out plotMeasurements);
            }
            finally
            {
                this.m_lock.ExitReadLock();
            }
        }


        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns the info the dimension was attached to and may change the dimension's Unit and
        /// Rectifier along the way.
        /// </summary>
        private PhysicalQuantityInfo GetPhysicalQuantityInfo(ISeriesDimensionFloat seriesDimension)
        {
            PhysicalQuantityInfo physicalQuantityInfo = null;

            if (this.m_sharePhysicalQuantityInfo)
            {
                physicalQuantityInfo = m_physicalQuantityInfos.FirstOrDefault(i => i.PhysicalQuantity == seriesDimension.PhysicalQuantity);

                // Alignment only happens when the info already holds a dimension; the first
                // registered dimension sets the unit that later ones of that quantity copy.
                if (physicalQuantityInfo != null && physicalQuantityInfo.SeriesDimensions.Any())
                {
                    if (!physicalQuantityInfo.IsDefaultUnit)
                    {
                        // keep same unit for same physical quantity type
                        seriesDimension.Unit = physicalQuantityInfo.SeriesDimensions.First().Unit;
                    }

                    // The rectifier is adjusted only if conversion is allowed, both the new
                    // dimension and at least one existing dimension have a rectifier, and the
                    // quantity is not phase.
                    if (!physicalQuantityInfo.IsNoConversion &&
                        seriesDimension.Rectifier != null &&
                        physicalQuantityInfo.SeriesDimensions.Any(d => d.Rectifier != null) &&
                        physicalQuantityInfo.PhysicalQuantity != SystemUnitsProvider.PhysicalQuantities.Phase)
                    {
                        // keep same rectifier family for same physical quantity type
                        var rectifierFamily = physicalQuantityInfo.SeriesDimensions.Where(d => d.Rectifier != null)
                            .Select(d => d.Rectifier.Family).Distinct().First();

                        // Picks the first compatible rectifier in the family already in use; if
                        // none matches, the dimension's Rectifier becomes null.
                        seriesDimension.Rectifier = seriesDimension.Rectifier.CompatibleRectifiers.FirstOrDefault(r => r.Family.Equals(rectifierFamily));
                    }
                }
            }

            // Reached when sharing is off or no info exists for this quantity, so with sharing off
            // every dimension gets its own new info.
            if (physicalQuantityInfo == null)
            {
                // Full-display-range mode is taken from the global plot settings when the info is
                // created.
                physicalQuantityInfo = new PhysicalQuantityInfo(seriesDimension.PhysicalQuantity)
                {
                    IsInFullDisplayRange = Lantaria.Client.Plot.Settings.GeneralPlotSettings.Instance.QuantityAsFdr
                };
                m_physicalQuantityInfos.Add(physicalQuantityInfo);
            }

            // Added in every case, so RemoveMeasurementsForSeries can later find the info by the
            // dimension it contains.
            physicalQuantityInfo.SeriesDimensions.Add(seriesDimension);

            return physicalQuantityInfo;
        }

        /// <summary>
        /// Uses the null-conditional invoke, so with no subscribers nothing happens.
        /// </summary>
        private void NotifyMeasurementAdded(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            MeasurementAdded?.Invoke(this, new EventArgs<IEnumerable<SingleDataPlotMeasurements>>(measurements));
        }

        private void NotifyMeasurementRemoved(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            MeasurementRemoved?.Invoke(this, new EventArgs<IEnumerable<SingleDataPlotMeasurements>>(measurements));
        }

        private void NotifyAllMeasurementRemoved()
        {
            AllMeasurementRemoved?.Invoke(this, EventArgs.Empty);
        }


        #endregion Private Methods
    }
}
