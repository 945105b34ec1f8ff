using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines basic behavior of all dynamic data series.
    /// </summary>
    /// <typeparam name="TDe"> Dynamic data entity type. </typeparam>
    /// <typeparam name="TI"> Dynamic data item type. </typeparam>
    /// <typeparam name="TAp"> Dynamic analysis parameter type. </typeparam>
    public abstract partial class DynamicDataSeries<TDe, TI, TAp> : Series1IndexBase,
        IDynamicDataSeries<TI>,
        IDynamicTimeNavigableSeries
        where TDe : class, IDynamicDataEntity
        where TI : class, ILantariaDynamicDataItem
        where TAp : DynamicAnalysisParameterItem
    {
        private const float SPEED_DEVIATION_PERCENT = 0.05f;

        /// <inheritdoc />
        public override DataCategory Category => DataCategory.Collected;

        /// <summary>
        /// Occurs only if baseline changed.
        /// Empty event args are used.
        /// This event is not triggered if baseline is defined but no new values are calculated according to
        /// its type; example if distribution and the overall baseline is defined it doesn't matter if teh
        /// distribution is updated or not.
        /// </summary>
        public event EventHandler<IBaselineSeries, EventArgs> BaselineDataChanged;

        /// <inheritdoc/>
        public event EventHandler<ITimeNavigableSeries, TimestampsModifiedEventArgs> TimestampsModified;

        /// <inheritdoc />
        public override Boolean HasData
        {
            get
            {
                return DataItem != null;
            }
        }

        /// <inheritdoc />
        public override Boolean DataFiltered
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _unfilteredDataItem != _dataItem;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Gets series name. Must not be null.
        /// </summary>
        public override String Name
        {
            get
            {
                return DataEntity.Name;
            }
        }

        public override ISeriesConfiguration SeriesConfiguration { get; }

        /// <inheritdoc/>
        public DateTime? Timestamp
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return _dataItem?.TimeStamp;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public DataSettingMode DataSettingMode
        {
            get
            {
                return _dataSettingMode;
            }

            set
            {
                if (_dataSettingMode != value)
                {
                    _dataSettingMode = value;

                    // Switching to LastValue forgets any requested time and jumps to the newest
                    // item that passes the filter. Switching to SpecificValue leaves the current
                    // item unchanged.
                    if (_dataSettingMode == DataSettingMode.LastValue)
                    {
                        LastRequestedTimestamp = null;
                        DataItem = _dataItemsCollection
                            .Where(i => _dataItemQualityFilter.IsValid(i))
                            .OfType<TI>()
                            .LastOrDefault();
                    }
                }
            }
        }

        /// <inheritdoc/>
        public virtual void SetDataItem(DateTime timestamp)
        {
            SetDataItem(timestamp, GetDataItemForTimestamp(timestamp));
        }

        /// <inheritdoc/>
        public Boolean HasRotationSpeed()
        {
            return DataItem != null && DataItem.IsSpeedAvailable;
        }

        /// <summary>
        /// Gets or sets current data item used for getting dynamic values.
        /// </summary>
        protected TI DataItem
        {
            get
            {
                return _dataItem;
            }

            // Decides which item is shown and raises the notifications in a fixed order. Items
            // rejected by the quality filter are stored as the unfiltered item and the shown item
            // becomes null, which is what makes DataFiltered report true. Events are raised
            // outside the write lock, and the baseline event is raised only after the series
            // modified event.
            set
            {
                Boolean baselineDataChanged = false;
                Lock.EnterUpgradeableReadLock();
                try
                {
                    // Setting null when nothing is shown changes nothing, so this returns before
                    // any event is raised.
                    if (value == null && _dataItem == null)
                    {
                        // nothing to do
                        return;
                    }

                    try
                    {
                        Lock.EnterWriteLock();
                        // Whatever the filter rejects is kept as the unfiltered item so that
                        // DataFiltered can tell a filtered-out measurement apart from having no
                        // data at all.
                        if (value != null && !_dataItemQualityFilter.IsValid(value))
                        {
                            _unfilteredDataItem = value;
                            value = null;
                        }
                        else if (value == null && !_dataItemQualityFilter.IsValid(_dataItem))
                        {
                            _unfilteredDataItem = _dataItem;
                        }
                        else
                        {
                            _unfilteredDataItem = value;
                        }
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }

                    if (value == null)
                    {
                        Lock.EnterWriteLock();
                        try
                        {
                            _dataItem = null;
                            ClearAllValues();
                        }
                        finally
                        {
                            Lock.ExitWriteLock();
                        }

                        NotifyAllPointsRemoved();
                    }
                    else
                    {
                        // When the point count is unchanged, the values are refreshed in place and
                        // listeners get one update notification instead of a remove followed by an
                        // add.
                        if (GetPointCount(value) == PointCount)
                        {
                            Lock.EnterWriteLock();
                            try
                            {
                                // no need to remove, add all points
                                _dataItem = value;
                                InitializeAllValues(out baselineDataChanged);
                            }
                            finally
                            {
                                Lock.ExitWriteLock();
                            }

                            NotifyAllPointsUpdated();
                        }
                        else
                        {
                            // When the point count differs, all points are first removed and
                            // announced, then the new item is set and every index from 0 to
                            // PointCount minus 1 is announced as added. For example, going from
                            // 512 to 1024 points gives one removal notice and then 1024 added
                            // indexes.
                            Lock.EnterWriteLock();
                            try
                            {
                                _dataItem = null;
                                ClearAllValues();
                            }
                            finally
                            {
                                Lock.ExitWriteLock();
                            }

                            NotifyAllPointsRemoved();

                            Lock.EnterWriteLock();
                            try
                            {
                                _dataItem = value;
                                InitializeAllValues(out baselineDataChanged);
                            }
                            finally
                            {
                                Lock.ExitWriteLock();
                            }

                            // PointCount is read after InitializeAllValues, so the added range
                            // matches the new item's size.
                            NotifyPointsChanged(Enumerable.Range(0, PointCount)
                                .Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));
                        }
                    }
                }
                finally
                {
                    Lock.ExitUpgradeableReadLock();
                }

                // This runs on every path that passes the early return, even when the item ends up
                // null.
                NotifySeriesModified();

                if (baselineDataChanged)
                {
                    NotifyBaselineDataChanged();
                }
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            ClearAllValues();

            // remove data items used by this series (important step)
            _dataItemsCollection.Dispose();

            UnregisterDataItemCollectionEvents();

            base.Dispose();
        }

        /// <inheritdoc />
        public IEnumerable<DateTime> Timestamps
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return _dataItemsCollection
                        .Where(i => _dataItemQualityFilter.IsValid(i))
                        .Select(i => i.TimeStamp)
                        .ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc />
        public Int32 BaselinePointCount
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return BaselineItem?.PointCount ?? 0;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc />
        public bool IsBaselineDefined
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return BaselineItem != null;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        private TI _dataItem;

        private TI _unfilteredDataItem;

        private DataSettingMode _dataSettingMode;

        private readonly ISeriesDataItemCollection _dataItemsCollection;

        private readonly LantariaDataItemQualityFilter _dataItemQualityFilter;

        protected readonly TDe DataEntity;

        protected TAp BaselineItem;

        protected DateTime? LastRequestedTimestamp { get; set; }
        private readonly List<DateTime> _addedTimestamps = new List<DateTime>();
        private readonly List<DateTime> _removedTimestamps = new List<DateTime>();

        /// <summary>
        /// Gets the number of points of the given data item.
        /// </summary>
        /// <param name="item">Data item.</param>
        /// <returns>Number of points.</returns>
        protected abstract int GetPointCount(TI item);

        /// <summary>
        /// Handles a change of a float series dimension.
        /// </summary>
        /// <param name="seriesDimension">Changed series dimension.</param>
        protected abstract void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension);

        /// <summary>
        /// Initializes baseline values.
        /// </summary>
        protected abstract void InitializeBaselineValues();

        /// <summary>
        /// Clears all values.
        /// </summary>
        protected abstract void ClearAllValues();

        /// <summary>
        /// Checks whether baseline and measured data have the same size.
        /// </summary>
        /// <returns><see langword="true" /> if both are of the same size.</returns>
        protected abstract bool IsBaselineAndMeasuredDataOfSameSize();

        /// <summary>
        /// Initializes a new instance of constructor.
        /// </summary>
        /// <param name="dataEntity">
        /// Data entity. Must not be null.
        /// </param>
        /// <param name="dataIdentifier"></param>
        /// <param name="dataProvider">Data provider. Must not be null.</param>
        /// <param name="dataItemsCollection">Data items collection. Must not be null.</param>
        /// <param name="analysisParameterManager">Analysis parameter manager. Must not be null.</param>
        /// <param name="machineUnitStateItemCollection">
        /// State data item collection. Can be null, must not be null if at least one physical quantity ignores
        /// the machine state (<see cref="ILantariaPhysicalQuantityWithState.IgnoresUnitState"/> is set to <see langword="true"/>.
        /// </param>
        /// <param name="dataSettingMode">
        /// Specifies how data items are set. Must be one of value <see cref="DataSettingMode" />.
        /// </param>
        /// <param name="specificValueTimestamp">
        /// Specific value timestamp. Used only if value of <see cref="DataSettingMode" /> is
        /// <see cref="DataSettingMode.SpecificValue" />, may be null otherwise.
        /// </param>
        protected DynamicDataSeries(TDe dataEntity, IDataEntitySeriesDataIdentifier dataIdentifier,
            ISeriesDataProvider dataProvider,
            ISeriesDataItemCollection dataItemsCollection,
            IAnalysisParameterManager analysisParameterManager,
            StateItemCollection machineUnitStateItemCollection,
            DataSettingMode dataSettingMode,
            DateTime? specificValueTimestamp = null)
            : base(analysisParameterManager, dataEntity, dataIdentifier, dataProvider, machineUnitStateItemCollection)
        {
            DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
            _dataItemsCollection = dataItemsCollection ?? throw new ArgumentNullException(nameof(dataItemsCollection));
            _dataItemQualityFilter = new LantariaDataItemQualityFilter(QualityFilterDefinition);

            // This goes through the property setter. Because the backing field starts at its
            // default value, setting the default mode here has no effect, and InitializeSeries
            // chooses the item afterwards.
            DataSettingMode = dataSettingMode;
            SeriesConfiguration = new SeriesConfigurationBase(dataEntity);

            // Events are registered before the first item is chosen, so collection changes made
            // during initialization are not lost.
            RegisterDataItemCollectionEvents();

            InitializeSeries(dataItemsCollection, dataSettingMode, specificValueTimestamp);
        }

        /// <summary>
        /// Gets the rotation speed corresponding to current data item set using
        /// <see cref="SetDataItem" /> method and converted to the specified unit.
        /// </summary>
        /// <param name="unit">
        /// The desired unit if speed information exists, may be null otherwise.
        /// </param>
        /// <returns>
        /// The rotation speed corresponding to current data item set using
        /// <see cref="SetDataItem" /> method and converted to the specified unit.
        /// <see cref="Single.NaN" /> if no speed information is available.
        /// </returns>
        public Single GetRotationSpeed(Unit unit)
        {
            Lock.EnterReadLock();
            try
            {
                if (_dataItem != null && _dataItem.IsSpeedAvailable)
                {
                    return unit.ConvertFromReference(_dataItem.Speed);
                }
                return Single.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <inheritdoc cref="Series1IndexBase.HandleSeriesDimensionFloatChanged"/>
        public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        /// <inheritdoc cref="Series1IndexBase.HandleSeriesDimensionFloatChanged"/>
        public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        /// <inheritdoc cref="Series1IndexBase.HandleSeriesDimensionFloatChanged"/>
        public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        /// <inheritdoc cref="Series1IndexBase.HandleSeriesDimensionFloatChanged"/>
        public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(
            ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        /// <inheritdoc cref="Series1IndexBase.HandleSeriesDimensionFloatChanged"/>
        public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(
            ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
        {
            DataIdentifier = seriesDataIdentifier;
        }

        /// <inheritdoc />
        public Boolean IsBaselineDeviationAvailable(SamplingMode displayMode)
        {
            Lock.EnterReadLock();
            try
            {
                // CanDisplayBaselineDeviation runs first, and the unit check only runs when the
                // deviation can be displayed.
                return CanDisplayBaselineDeviation(displayMode) && AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual();
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <inheritdoc />
        public Boolean AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual()
        {
            Lock.EnterReadLock();
            try
            {
                // BaselineItem is not checked for null, so this expects a baseline to be set. A
                // baseline type other than Waveform, Spectrum or Orbit throws
                // NotSupportedException.
                AnalysisParameterItem anp = BaselineItem;
                UnitsGroup unitsGroup;
                switch (anp.Type)
                {
                    case AnalysisParameterType.Waveform:
                        unitsGroup = ((WaveformAnalysisParameterItem)anp).AmplitudeUnit.UnitsGroup;
                        break;
                    case AnalysisParameterType.Spectrum:
                        unitsGroup = ((SpectrumAnalysisParameterItem)anp).AmplitudeUnit.UnitsGroup;
                        break;
                    case AnalysisParameterType.Orbit:
                        unitsGroup = ((OrbitAnalysisParameterItem)anp).XYUnit.UnitsGroup;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return DataEntity.PhysicalQuantity.UnitsGroup.Equals(unitsGroup);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <inheritdoc/>
        public override Boolean GetDecibelValue<T>(Double index, ISeriesDimension dimension, out T decibelValue)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override T[] GetDecibelValues<T>(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override bool GetDecibelFsdValue(Double index, ISeriesDimension dimension, out Single decibelFsdValue)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override Single[] GetDecibelFsdValues(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Initializes series.
        /// </summary>
        /// <param name="dataItemsCollection">Data items collection.</param>
        /// <param name="dataSettingMode">Data setting mode.</param>
        /// <param name="specificValueTimestamp">
        /// Specific data point/value timestamp. Used if and only if
        /// <paramref name="dataSettingMode" /> is set to <see cref="DataSettingMode.SpecificValue" />.
        /// </param>
        protected virtual void InitializeSeries(ISeriesDataItemCollection dataItemsCollection,
            DataSettingMode dataSettingMode, DateTime? specificValueTimestamp)
        {
            InitializeSeriesDimensions();
            RestoreCurrentDataItem(dataItemsCollection, dataSettingMode, specificValueTimestamp);
            InitializeAllValues(out Boolean baselineNotificationNeeded);
            if (baselineNotificationNeeded)
            {
                NotifyBaselineDataChanged();
            }

            SetDefaultDecimalPlaces();
        }

        /// <summary>
        /// Gets data item for given absolute timestamp out of data items collection. 
        /// </summary>
        /// <param name="timestamp">Absolute timestamp.</param>
        /// <returns>Data item or <see langword="null" /> if absolute timestamp couldn't be found.</returns>
        protected TI GetDataItemForTimestamp(DateTime timestamp)
        {
            return GetClosestDataItemByTime(timestamp, _dataItemsCollection.OfType<TI>()
                .Where(i => _dataItemQualityFilter.IsValid(i)));
        }

        /// <inheritdoc />
        protected override Boolean TryGetTime(Double index, out DateTime dateTime)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem != null)
                {
                    dateTime = DataItem.TimeStamp;
                    return true;
                }

                dateTime = default(DateTime);
                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <inheritdoc />
        protected override void HandleQualityDataFilterDefinitionChanged(
            SeriesQualityFilterDefinition oldQualityFilterDefinition,
            SeriesQualityFilterDefinition newQualityFilterDefinition)
        {
            var qualityFilter = new LantariaDataItemQualityFilter(oldQualityFilterDefinition);
            var updatedDataItems = new List<DateTime>();
            var removedDataItemTimestamps = new List<DateTime>();
            TI newDataItem = null;
            var forceUpdateItems = false;

            Lock.EnterReadLock();
            try
            {
                foreach (ILantariaDataItem dataItem in _dataItemsCollection)
                {
                    if (qualityFilter.IsValid(dataItem) && !_dataItemQualityFilter.IsValid(dataItem))
                    {
                        removedDataItemTimestamps.Add(dataItem.TimeStamp);
                    }

                    if (!qualityFilter.IsValid(dataItem) && _dataItemQualityFilter.IsValid(dataItem))
                    {
                        updatedDataItems.Add(dataItem.TimeStamp);
                    }
                }

                if (!_dataItemQualityFilter.IsValid(DataItem))
                {
                    newDataItem = _dataItemsCollection
                        .OfType<TI>()
                        .Where(i => _dataItemQualityFilter.IsValid(i))
                        .OrderBy(i => i.TimeStamp)
                        .LastOrDefault();
                    forceUpdateItems = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            // The setter is called after the read lock is released, because it takes its own
            // upgradeable and write locks.
            if (forceUpdateItems)
            {
                DataItem = newDataItem;
            }

            NotifyTimestampsModified(updatedDataItems, removedDataItemTimestamps);
        }

        /// <inheritdoc />
        protected override void HandleBaselineItemChanged(IAnalysisParameterItem baselineItem)
        {
            UpdateBaselineItemAndValues();
        }

        /// <inheritdoc />
        protected override void HandleAnalysisParameterSupportChanged()
        {
            UpdateBaselineItemAndValues();
        }

        /// <summary>
        /// Sets a dynamic data item with specified absolute timestamp. 
        /// </summary>
        /// <param name="timestamp">Absolute item/sample timestamp.</param>
        /// <param name="dataItem">
        /// Data item. Can be null, meaning any value is unset. 
        /// Quality data filter is applied if relevant.
        /// </param>
        protected void SetDataItem(DateTime timestamp, TI dataItem)
        {
            LastRequestedTimestamp = timestamp;

            DataItem = dataItem;
        }

        protected virtual void InitializeSeriesDimensions()
        {
        }

        /// <summary>
        /// Initializes/refreshes all values (dimensions) according to current data item
        /// and currently active series decimal places.
        /// Event if no data item is available, the presence of properties are updated.
        /// </summary>
        protected virtual void InitializeAllValues(out Boolean baselineDataChangedNotificationNeeded)
        {
            // Extractors first get the current item and the requested time, and only then are all
            // extractors recalculated, so the recalculation sees the new item.
            Lock.EnterWriteLock();
            try
            {
                m_SeriesDimensionExtractors.Values
                    .OfType<IDynamicSeriesSeriesDimensionExtractor>()
                    .ForEach(e => e.UpdateDataItem(DataItem, LastRequestedTimestamp));

                m_SeriesDimensionExtractors.Values.ForEach(e => e.ForceRecalculateValues());
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            // must be done when lock isn't in place because event is triggered
            SetBaselineItem(out baselineDataChangedNotificationNeeded);
        }

        /// <summary>
        /// The flag if the displaySamplingMode of the baseline can be applied.
        /// Conditions: The baseline must exist and have the same sampling settings and size as the current
        /// data item; if the sampling modes differ, both speeds must be available and within the limit.
        /// </summary>
        /// <param name="displayMode"> The displaySamplingMode to check. </param>
        /// <returns>
        /// <c>true</c> if the displaySamplingMode of the baseline can be applied. <c>false</c>,
        /// otherwise.
        /// </returns>
        /// <exception cref="System.NotSupportedException">Thrown if sampling mode is not supported.</exception>
        protected Boolean CanDisplayBaselineDeviation(SamplingMode displayMode)
        {
            Lock.EnterReadLock();
            try
            {
                // spectrum and waveform baselines must have the same sampling settings as the current data item
                if (_dataItem != null && BaselineItem != null)
                {
                    // The sampling settings and the point count must both match before any display
                    // mode is considered. Otherwise this returns false without looking at the
                    // speeds.
                    if (_dataItem.SamplingSettings.Equals(BaselineItem.SamplingSettings) && IsBaselineAndMeasuredDataOfSameSize())
                    {
                        // A baseline without a speed becomes NaN, and NaN > 0 is false, so such a
                        // baseline can be compared only when the display mode equals the item's
                        // own sampling mode.
                        Single baselineDynamicItemSpeed =
                            BaselineItem.SpeedValue == null
                                ? Single.NaN
                                : BaselineItem.SpeedValue.Unit.ConvertToReference(BaselineItem.SpeedValue.Value);

                        switch (displayMode)
                        {
                            case SamplingMode.OrderTracked:
                                switch (_dataItem.SamplingSettings.Mode)
                                {
                                    case SamplingMode.OrderTracked:
                                        // always
                                        return true;

                                    case SamplingMode.FixedFrequency:
                                        // Showing time-sampled data per revolution needs both
                                        // speeds, and they must agree within 5 % of the measured
                                        // speed.
                                        if (baselineDynamicItemSpeed > 0 &&
                                            _dataItem.IsSpeedAvailable &&
                                            AreSpeedValuesWithinLimit(_dataItem.Speed, baselineDynamicItemSpeed))
                                        {
                                            return true;
                                        }

                                        break;
                                }

                                return false;
                            case SamplingMode.FixedFrequency:
                                switch (_dataItem.SamplingSettings.Mode)
                                {
                                    case SamplingMode.OrderTracked:
                                        if (baselineDynamicItemSpeed > 0 &&
                                            _dataItem.IsSpeedAvailable &&
                                            AreSpeedValuesWithinLimit(_dataItem.Speed, baselineDynamicItemSpeed))
                                        {
                                            return true;
                                        }

                                        break;

                                    case SamplingMode.FixedFrequency:
                                        // always
                                        return true;
                                }

                                return false;
                            default:
                                throw new NotSupportedException("Unsupported baseline display mode: "
                                                                + displayMode);
                        }
                    }

                    return false;
                }

                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets baseline value range.
        /// </summary>
        /// <param name="values">
        /// Item values from which to extract range.
        /// </param>
        /// <param name="minValue">Minimal baseline value.</param>
        /// <param name="maxValue">Maximum baseline value.</param>
        /// <returns>
        /// <see langword="true" /> if baseline value range <paramref name="maxValue" /> and
        /// <paramref name="minValue" /> were filled successfully, <see langword="false" /> if baseline is not defined
        /// or there isn't any baseline values.
        /// </returns>
        protected Boolean GetBaselineValueRange(Single[] values,
            out Single minValue, out Single maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (BaselineItem == null)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                if (values.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets baseline deviation value range.
        /// </summary>
        /// <param name="dimension">Measured series dimension.</param>
        /// <param name="baseDimension">Baseline series dimension to deviate from.</param>
        /// <param name="minValue">Minimal baseline deviation value.</param>
        /// <param name="maxValue">Maximum baseline deviation value.</param>
        /// <returns>
        /// <see langword="true" /> if baseline deviation value range <paramref name="maxValue" /> and
        /// <paramref name="minValue" /> were filled successfully, <see langword="false" /> if baseline is
        /// not defined, there current data item was set and deviation values cannot be calculated.
        /// </returns>
        protected Boolean GetBaselineDeviationValueRange(ISeriesDimensionFloat dimension,
            ISeriesDimensionFloat baseDimension,
            out Single minValue, out Single maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null || BaselineItem == null)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                // The call takes the read lock again while it is already held, so it depends on
                // the lock allowing recursion.
                Single[] values = ((IBaselineSeries)this).GetBaselineDeviationValues(dimension, baseDimension);
                if (values.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets baseline deviation fsd value range.
        /// </summary>
        /// <param name="dimension">Measured series dimension.</param>
        /// <param name="baseDimension">Baseline series dimension to deviate from.</param>
        /// <param name="minValue">Minimal baseline deviation value.</param>
        /// <param name="maxValue">Maximum baseline deviation value.</param>
        /// <returns>
        /// <see langword="true" /> if baseline deviation value range <paramref name="maxValue" /> and
        /// <paramref name="minValue" /> were filled successfully, <see langword="false" /> if baseline is
        /// not defined, there current data item was set and deviation values cannot be calculated.
        /// </returns>
        protected Boolean GetBaselineDeviationValueRangeFsd(ISeriesDimensionFloat dimension,
            ISeriesDimensionFloat baseDimension,
            out Single minValue, out Single maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null || BaselineItem == null)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                Single[] values = ((IBaselineSeries)this).GetBaselineDeviationFsdValues(dimension, baseDimension);
                if (values.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets decibel baseline value range.
        /// </summary>
        /// <param name="decibelValues">
        /// Item values from which to extract range.
        /// </param>
        /// <param name="minValue">Minimal baseline decibel value.</param>
        /// <param name="maxValue">Maximum baseline decibel value.</param>
        /// <returns>
        /// <see langword="true" /> if decibel baseline value range <paramref name="maxValue" /> and
        /// <paramref name="minValue" /> were filled successfully, <see langword="false" /> if baseline is not defined
        /// or there isn't any baseline values.
        /// </returns>
        protected Boolean GetDecibelBaselineValueRange(Single[] decibelValues,
            out Single minValue, out Single maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (BaselineItem == null)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                if (decibelValues.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                minValue = decibelValues.Min();
                maxValue = decibelValues.Max();
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets decibel baseline deviation value range.
        /// </summary>
        /// <param name="dimension">Measured series dimension.</param>
        /// <param name="baseDimension">Baseline series dimension to deviate from.</param>
        /// <param name="minValue">Minimal baseline deviation decibel value.</param>
        /// <param name="maxValue">Maximum baseline deviation decibel value.</param>
        /// <returns>
        /// <see langword="true" /> if decibel baseline deviation value range <paramref name="maxValue" /> and
        /// <paramref name="minValue" /> were filled successfully, <see langword="false" /> if baseline is
        /// not defined, there current data item was set and deviation values cannot be calculated.
        /// </returns>
        protected Boolean GetDecibelBaselineDeviationValueRange(ISeriesDimensionFloat dimension,
            ISeriesDimensionFloat baseDimension,
            out Single minValue, out Single maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null || BaselineItem == null)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                Single[] values = ((IDecibelBaselineSeries)this).GetDecibelBaselineDeviationValues(
                    dimension, baseDimension);
                if (values.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets decibel baseline deviation fsd value range.
        /// </summary>
        /// <param name="dimension">Measured series dimension.</param>
        /// <param name="baseDimension">Baseline series dimension to deviate from.</param>
        /// <param name="minValue">Minimal baseline deviation decibel value.</param>
        /// <param name="maxValue">Maximum baseline deviation decibel value.</param>
        /// <returns>
        /// <see langword="true" /> if decibel baseline deviation value range <paramref name="maxValue" /> and
        /// <paramref name="minValue" /> were filled successfully, <see langword="false" /> if baseline is
        /// not defined, there current data item was set and deviation values cannot be calculated.
        /// </returns>
        protected Boolean GetDecibelBaselineDeviationValueRangeFsd(ISeriesDimensionFloat dimension,
            ISeriesDimensionFloat baseDimension,
            out Single minValue, out Single maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null || BaselineItem == null)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                Single[] values = ((IDecibelBaselineSeries)this).GetDecibelBaselineDeviationFsdValues(
                    dimension, baseDimension);
                if (values.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Picks the item whose timestamp is nearest to the requested one. It expects the items to
        /// be in ascending time order, because the last item at or before the time and the first
        /// item at or after it are taken as the two neighbours. Returns null only when there are no
        /// items.
        /// </summary>
        private static TI GetClosestDataItemByTime(DateTime timestamp, IEnumerable<TI> dateItemsList)
        {
            TI prevDataItem = dateItemsList.LastOrDefault(di => di.TimeStamp <= timestamp);
            TI nextDataItem = dateItemsList.FirstOrDefault(di => di.TimeStamp >= timestamp);

            if (nextDataItem == null && prevDataItem == null)
            {
                return null;
            }

            if (nextDataItem == null)
            {
                return prevDataItem;
            }

            if (prevDataItem == null)
            {
                return nextDataItem;
            }

            TimeSpan dateDiffWithLastObject = timestamp - prevDataItem.TimeStamp;

            // On an exact tie the later item wins. For example, with items at 10:00 and 10:10 and
            // a request at 10:05, both are 5 minutes away and 10:10 is chosen.
            return nextDataItem.TimeStamp - timestamp <= dateDiffWithLastObject ? nextDataItem : prevDataItem;
        }

        /// <summary>
        /// Throws NotSupportedException for any mode other than LastValue and SpecificValue. A
        /// SpecificValue without a timestamp behaves like LastValue.
        /// </summary>
        private void RestoreCurrentDataItem(IEnumerable<ILantariaDataItem> dataItemsCollection,
            DataSettingMode dataSettingMode, DateTime? specificValueTimestamp)
        {
            switch (dataSettingMode)
            {
                case DataSettingMode.LastValue:
                    // Unlike the LastValue switch in DataSettingMode, this takes the collection's
                    // last item without applying the quality filter first. The DataItem setter
                    // still filters it, so a rejected last item results in no data being shown.
                    DataItem = (TI)dataItemsCollection.LastOrDefault();
                    break;
                case DataSettingMode.SpecificValue:
                    // A given timestamp selects the filtered item nearest to it and records that
                    // time as requested.
                    if (specificValueTimestamp.HasValue)
                    {
                        SetDataItem(specificValueTimestamp.Value);
                    }
                    else
                    {
                        DataItem = (TI)dataItemsCollection.LastOrDefault();
                    }

                    break;
                default:
                    throw new NotSupportedException("Unsupported dataSettingMode: " + dataSettingMode);
            }
        }

        private void RegisterDataItemCollectionEvents()
        {
            if (_dataItemsCollection == null)
            {
                return;
            }
            _dataItemsCollection.ItemsChanged += OnDataItemsCollectionItemsChanged;
            _dataItemsCollection.ItemsClearing += OnDataItemsCollectionItemsClearing;
            _dataItemsCollection.ItemsCleared += OnDataItemsCollectionItemsCleared;
            _dataItemsCollection.NotificationsEnd += OnDataItemSetNotificationsEnd;
        }

        private void UnregisterDataItemCollectionEvents()
        {
            if (_dataItemsCollection == null)
            {
                return;
            }
            _dataItemsCollection.ItemsChanged -= OnDataItemsCollectionItemsChanged;
            _dataItemsCollection.ItemsClearing -= OnDataItemsCollectionItemsClearing;
            _dataItemsCollection.ItemsCleared -= OnDataItemsCollectionItemsCleared;
            _dataItemsCollection.NotificationsEnd -= OnDataItemSetNotificationsEnd;
        }

        /// <summary>
        /// The allowed gap is 5 % of the first speed, so the check is not symmetric. With
        /// speedValue1 = 3000 the limit is 150, so 3150 passes and 3151 fails. A negative first
        /// speed gives a negative limit, and then nothing passes.
        /// </summary>
        private static Boolean AreSpeedValuesWithinLimit(Single speedValue1, Single speedValue2)
        {
            // SPEED_DEVIATION_PERCENT is a fraction (0.05), not a percent value, so no division by
            // 100 is needed.
            Single limit = speedValue1 * SPEED_DEVIATION_PERCENT;

            return Math.Abs(speedValue1 - speedValue2) <= limit;
        }

        protected void SetBaselineItem(out Boolean baselineDataChangedNotificationNeeded)
        {
            var baselineItem = m_analysisParameterManager?.GetBaselineItem(DataEntity) as TAp;
            Lock.EnterWriteLock();
            try
            {
                baselineDataChangedNotificationNeeded = BaselineItem != null || baselineItem != null;
                BaselineItem = baselineItem;
                InitializeBaselineValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void UpdateBaselineItemAndValues()
        {
            SetBaselineItem(out Boolean changeNotificationNeeded);
            if (changeNotificationNeeded)
            {
                NotifyBaselineDataChanged();
            }
        }

        /// <summary>
        /// The event is raised only when the concrete series implements IBaselineSeries.
        /// </summary>
        protected void NotifyBaselineDataChanged()
        {
            if (this is IBaselineSeries series)
            {
                BaselineDataChanged?.Invoke(series, EventArgs.Empty);
            }
        }

        private void NotifyTimestampsModified(IEnumerable<DateTime> addedTimestamps,
            IEnumerable<DateTime> removedTimestamps)
        {
            TimestampsModified?.Invoke(this, new TimestampsModifiedEventArgs(addedTimestamps, removedTimestamps));
        }

        /// <summary>
        /// Takes a snapshot of the pending timestamps and clears them under their own locks, then
        /// raises one combined event outside those locks.
        /// </summary>
        private void OnDataItemSetNotificationsEnd(ISeriesDataItemCollection sender, EventArgs args)
        {
            IEnumerable<DateTime> addedItems;
            lock (_addedTimestamps)
            {
                addedItems = _addedTimestamps.ToArray();
                _addedTimestamps.Clear();
            }

            IEnumerable<DateTime> removedItems;
            lock (_removedTimestamps)
            {
                removedItems = _removedTimestamps.ToArray();
                _removedTimestamps.Clear();
            }

            NotifyTimestampsModified(addedItems, removedItems);
        }

        private void OnDataItemsCollectionItemsChanged(ISeriesDataItemCollection itemCollection,
            MultipleItemsEventArgs<ILantariaDataItem> args)
        {
            TI newDataItem = null;
            Boolean forceUpdateItems = false;

            // The upgradeable read lock lets DataItem be read consistently while the handlers run.
            // The new item is applied only after this lock is released.
            Lock.EnterUpgradeableReadLock();
            try
            {
                if (HandleDataItemCollectionItemsUpdated(args.UpdatedItems, out TI dataItem))
                {
                    newDataItem = dataItem;
                    forceUpdateItems = true;
                }

                // Added items are handled after updated ones, so a newer added item takes
                // precedence over an updated one.
                if (HandleDataItemCollectionItemsAdded(args.AddedItems, out dataItem))
                {
                    newDataItem = dataItem;
                    forceUpdateItems = true;
                }

                // A removed shown item forces an update. If neither handler above supplied a new
                // item, newDataItem stays null and the series is cleared until the next change.
                if (HandleDataItemCollectionItemsRemoved(args.RemovedItems))
                {
                    forceUpdateItems = true;
                }
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }

            // With LastValue, a removal of the shown item therefore leaves the series empty rather
            // than falling back to an older item.
            if (forceUpdateItems)
            {
                DataItem = newDataItem;
            }
        }

        private void OnDataItemsCollectionItemsClearing(ISeriesDataItemCollection seriesDataItemCollection,
            EventArgs args)
        {
            // Timestamps are read before the clear, while the collection still holds its items.
            // Only items accepted by the filter are recorded.
            lock (_removedTimestamps)
            {
                DateTime[] removedItems = seriesDataItemCollection
                    .Where(i => _dataItemQualityFilter.IsValid(i))
                    .Select(i => i.TimeStamp)
                    .ToArray();
                _removedTimestamps.AddRange(removedItems);
            }
        }

        private void OnDataItemsCollectionItemsCleared(ISeriesDataItemCollection seriesDataItemCollection,
            EventArgs args)
        {
            DataItem = null;
            // The pending lists are passed as they are, not as copies, and they are not cleared
            // here.
            NotifyTimestampsModified(_addedTimestamps, _removedTimestamps);
        }

        private Boolean HandleDataItemCollectionItemsAdded(IEnumerable<ILantariaDataItem> dataItems, out TI newDataItem)
        {
            Boolean forceUpdateItems = false;
            newDataItem = null;

            if (!dataItems.Any())
            {
                return false;
            }

            // Only in LastValue mode does a newer added item replace the shown one. Items older
            // than the shown one are only recorded as added timestamps.
            if (DataSettingMode == DataSettingMode.LastValue)
            {
                // Last() assumes at least one added item is of type TI. If none is, this throws.
                TI lastDataItem = dataItems.OfType<TI>().OrderBy(i => i.TimeStamp).Last();
                if (DataItem == null || DataItem.TimeStamp < lastDataItem.TimeStamp)
                {
                    newDataItem = lastDataItem;

                    forceUpdateItems = true;
                }
            }
            else if (DataSettingMode == DataSettingMode.SpecificValue)
            {
                // In SpecificValue mode an empty series picks up an added item only when its
                // timestamp exactly equals the last requested time. This assignment runs directly
                // rather than through the return value.
                if (DataItem == null)
                {
                    if (LastRequestedTimestamp != null)
                    {
                        TI dataItem = dataItems.OfType<TI>().FirstOrDefault(i => i.TimeStamp == LastRequestedTimestamp);

                        if (dataItem != null)
                        {
                            DataItem = dataItem;
                        }
                    }
                }
            }

            // Timestamps collect here until NotificationsEnd, which reports them all in one event.
            lock (_addedTimestamps)
            {
                DateTime[] addedItems = dataItems.Where(i => _dataItemQualityFilter.IsValid(i))
                    .Select(i => i.TimeStamp)
                    .ToArray();
                _addedTimestamps.AddRange(addedItems);
            }

            return forceUpdateItems;
        }

        private Boolean HandleDataItemCollectionItemsUpdated(IEnumerable<ILantariaDataItem> dataItems, out TI newDataItem)
        {
            Boolean forceUpdateItems = false;
            newDataItem = null;

            if (!dataItems.Any() || DataItem == null)
            {
                return false;
            }

            if (DataSettingMode == DataSettingMode.LastValue)
            {
                // SingleOrDefault throws if the update batch holds more than one item with the
                // shown item's timestamp.
                TI timestampChangedDataItem =
                    dataItems.OfType<TI>().SingleOrDefault(i => i.TimeStamp.Equals(DataItem.TimeStamp));

                if (timestampChangedDataItem != null)
                {
                    newDataItem = timestampChangedDataItem;
                    forceUpdateItems = true;
                }
            }

            return forceUpdateItems;
        }

        private Boolean HandleDataItemCollectionItemsRemoved(IEnumerable<ILantariaDataItem> dataItems)
        {
            Boolean forceUpdateItems = false;

            if (!dataItems.Any())
            {
                return false;
            }

            if (DataItem != null && DataSettingMode == DataSettingMode.LastValue)
            {
                if (dataItems.OfType<TI>().SingleOrDefault(i => i.TimeStamp.Equals(DataItem.TimeStamp)) != null)
                {
                    forceUpdateItems = true;
                }
            }

            lock (_removedTimestamps)
            {
                DateTime[] removedItems = dataItems.Where(i => _dataItemQualityFilter.IsValid(i))
                    .Select(i => i.TimeStamp)
                    .ToArray();
                _removedTimestamps.AddRange(removedItems);
            }

            return forceUpdateItems;
        }
    }
}
