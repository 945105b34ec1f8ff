/*
 * Keeps a time-ordered, quality-filtered view of the static data items of one data entity and
 * serves per-point values on four axes (time, elapsed time, amplitude and rotation speed) plus one
 * constant baseline amplitude. Every item delivered by the item collection is kept in
 * _unfilteredDataItems, the items passing the quality filter go into the sorted m_dataItems, and
 * parallel float lists hold one converted value per sorted point at the same index. Collection
 * events insert, remove or overwrite entries in all of these lists together under the write lock,
 * then hand the touched indexes to abstract handlers so derived types can keep their own deviation
 * lists aligned. Timestamp changes gathered during a batch are raised as a single
 * TimestampsModified event when the collection signals the end of its notifications.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using static ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Base for series over one static data entity: TDe is the entity, TI the item type the series
    /// keeps, and TAp the analysis parameter type accepted as baseline. A baseline item of any
    /// other type is read as no baseline, because InitializeBaselineItem converts it with "as TAp".
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
    public abstract class StaticDataSeries<TDe, TI, TAp> : Series1IndexBase, IStaticDataSeries, IBaselineSeries
        where TDe : class, IStaticDataEntity
        where TI : class, ILantariaStaticDataItem
        where TAp : StaticAnalysisParameterItem
    {
        #region fields

        /// <summary>
        /// Timestamps of valid items added since the last NotificationsEnd. It is guarded by a lock
        /// on the list itself rather than by Lock, because it is filled after the write lock has
        /// been released and is drained by OnDataItemSetNotificationsEnd.
        /// </summary>
        private readonly List<DateTime> _addedTimestamps = new List<DateTime>();
        /// <summary>
        /// Removed timestamps waiting for the next NotificationsEnd, guarded the same way as
        /// _addedTimestamps.
        /// </summary>
        private readonly List<DateTime> _removedTimestamps = new List<DateTime>();

        /// <summary>
        /// FSD value per filtered point, computed from the raw amplitude. Index i here matches
        /// index i of m_dataItems, as in every value list of this class.
        /// </summary>
        private List<float> _amplitudeFsdValues;
        /// <summary>
        /// Baseline amplitude in the amplitude dimension's current unit and rectifier, stored once
        /// per point. Every entry holds the same number, and all entries are NaN when there is no
        /// baseline item.
        /// </summary>
        private List<float> _amplitudeBaselineValues;

        /// <summary>
        /// FSD form of the baseline amplitude, repeated per point. It is NaN when there is no
        /// baseline item or when its amplitude cannot be read in the reference unit and the
        /// measured-data rectifier.
        /// </summary>
        private List<float> _amplitudeBaselineFsdValues;

        /// <summary>
        /// Rotation speed per point in the rotation speed dimension's unit, with NaN where the item
        /// reports no speed. The range and availability checks skip those NaN entries.
        /// </summary>
        private List<float> _rotationSpeedValues;

        /// <summary>
        /// Seconds since _timeBeginFromFilterDescriptors, converted into the elapsed-time
        /// dimension's unit, or 0 for every point when no begin time exists.
        /// </summary>
        private List<float> _elapsedTimeValues;

        /// <summary>
        /// Earliest begin among the time-range filter descriptors, read once in the constructor;
        /// null when the identifier carries no such filter.
        /// </summary>
        private DateTime? _timeBeginFromFilterDescriptors;

        /// <summary>
        /// Number of filtered points per quality. After InitializeQualityCounters it has a key for
        /// every LantariaQuality value, so the add, remove and update handlers can use ++ and --
        /// without a lookup check.
        /// </summary>
        private Dictionary<LantariaQuality, int> _qualityCount;

        /// <summary>
        /// Amplitude per point, converted from the measured-data rectifier by the amplitude
        /// dimension. It is protected so derived types can read it when they build deviation
        /// values.
        /// </summary>
        protected List<float> m_amplitudeValues;

        protected readonly TDe m_dataEntity;

        /// <summary>
        /// Source of the items. Its events drive every incremental update, and Dispose disposes it,
        /// so the series owns it.
        /// </summary>
        protected readonly ISeriesDataItemCollection m_dataItemsCollection;

        /// <summary>
        /// Filtered items keyed and sorted by timestamp, at most one item per timestamp. Its
        /// positional index is the index used by every value list and by all index-based getters.
        /// </summary>
        protected SortedList<DateTime, TI> m_dataItems;

        /// <summary>
        /// Current baseline item from the analysis parameter manager, or null; it is only assigned
        /// while the write lock is held.
        /// </summary>
        protected TAp m_baselineItem;

        /// <summary>
        /// Every TI item from the collection, valid or not, so that a filter change can bring back
        /// points that were hidden before. It is built once from the collection and then kept in
        /// step by the add, remove and clear handlers.
        /// </summary>
        private List<TI> _unfilteredDataItems;

        /// <summary>
        /// Decides which items enter m_dataItems. It is readonly and created from
        /// QualityFilterDefinition in the constructor.
        /// </summary>
        private readonly LantariaDataItemQualityFilter _dataItemQualityFilter;

        #endregion

        #region events

        /// <summary>
        /// Raised after the baseline item and its value lists have been rebuilt, outside the lock,
        /// so handlers can read the new baseline values.
        /// </summary>
        public event EventHandler<IBaselineSeries, EventArgs> BaselineDataChanged;

        /// <summary>
        /// Carries the added and removed timestamps; raised when a collection batch ends, after a
        /// clear and after a quality filter change.
        /// </summary>
        public event EventHandler<ITimeNavigableSeries, TimestampsModifiedEventArgs> TimestampsModified;

        #endregion events

        #region properties

        /// <summary>
        /// Baseline amplitude in raw form, or null when there is no baseline item or
        /// TryGetRawAmplitude fails. The ?. and the "== true" together turn a missing item into
        /// false and so into null.
        /// </summary>
        protected MeasuredPhysicalValue RawBaselineAmplitudeValue => m_baselineItem?.TryGetRawAmplitude(out var amplitude) == true ? amplitude : null;

        #region ISeries Members

        public override string Name => m_dataEntity.Name;

        public override DataCategory Category => m_dataEntity.DataType.GetCategory();

        public override DataType DataType => m_dataEntity.DataType;

        public override bool DataFiltered
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    {
                        // True when the quality filter has dropped at least one item: with 10
                        // items collected and 8 passing, 10 > 8 gives true.
                        return _unfilteredDataItems.Count > m_dataItems.Count;
                    }
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Counts filtered points only, so it equals the length of every value list.
        /// </summary>
        public override int PointCount
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    {
                        return m_dataItems.Count;
                    }
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public override bool HasData
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    {
                        return m_dataItems.Count > 0;
                    }
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public override SeriesDimensionType BaseDimensionType => SeriesDimensionType.Time;

        public override LantariaQuality GlobalQuality
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    {
                        // Merges the per-quality counts into one quality for the whole series.
                        return LantariaQualityHelper.GetGlobalQuality(_qualityCount);
                    }
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public override TimeRange TimeRange
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    var count = m_dataItems.Count;
                    // An empty series has no time range and yields null rather than a zero-length
                    // range.
                    if (count == 0)
                    {
                        return null;
                    }

                    // Keys are sorted ascending, so the first and last keys bound the range:
                    // points at 08:00, 09:00 and 10:00 give 08:00 to 10:00.
                    return new TimeRange(m_dataItems.Keys[0], m_dataItems.Keys[count - 1]);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public override ISeriesConfiguration SeriesConfiguration { get; }

        #endregion ISeries Members

        #region IFixedLimitsAlarmSeries members

        /// <summary>
        /// First active fixed-limits alarm on the entity, or null when none is active.
        /// </summary>
        public IFixedLimitsAlarm FixedLimitsAlarm => m_dataEntity.Alarms.OfType<IFixedLimitsAlarm>().Where(a => a.IsActive).FirstOrDefault();

        #endregion

        #region IStaticDataSeries Members

        public IEnumerable<DateTime> Timestamps
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Returns an array copy made under the read lock, so callers can enumerate it
                    // after the lock is gone. Only timestamps whose items pass the quality filter
                    // are included.
                    return m_dataItems.Where(i => _dataItemQualityFilter.IsValid(i.Value)).Select(i => i.Key).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        #endregion IStaticDataSeries Members

        #region IBaselineSeries Members

        /// <summary>
        /// The baseline view covers the same points as the series itself.
        /// </summary>
        public int BaselinePointCount => PointCount;

        public bool IsBaselineDefined
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return m_baselineItem != null;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public bool IsRotationSpeedDimensionAvailable
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // True when at least one point has a speed; a series whose items all lack
                    // speed reports the axis as unavailable.
                    return _rotationSpeedValues.Any(v => !float.IsNaN(v));
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        #endregion IBaselineSeries Members

        #endregion properties

        #region abstract members

        /// <summary>
        /// The deviation members are left to derived types, which keep their own deviation lists
        /// and can build them with the protected helpers InitializeBaselineDeviationValues,
        /// AddBaselineDeviationValues and UpdateBaselineDeviationValue.
        /// </summary>
        public abstract bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue);

        public abstract bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value);

        public abstract float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension);

        public abstract bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value);

        public abstract float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension);

        public abstract bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue);

        public abstract bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue);

        public abstract void SetBaseline(double index);

        /// <summary>
        /// Called under the write lock after the base lists received new entries at these indexes.
        /// They arrive in ascending order, so derived lists can insert at the same positions one by
        /// one.
        /// </summary>
        protected abstract void HandleItemAdded(IEnumerable<int> indexes);

        /// <summary>
        /// Called under the write lock after the base lists lost these indexes. They arrive in
        /// descending order, so removing them in the given order keeps the remaining indexes valid.
        /// </summary>
        protected abstract void HandleItemRemoved(IEnumerable<int> indexes);

        /// <summary>
        /// Called under the write lock after every base list has been emptied.
        /// </summary>
        protected abstract void HandleItemsCleared();

        /// <summary>
        /// Called under the write lock after the base lists were overwritten at these indexes; list
        /// lengths are unchanged.
        /// </summary>
        protected abstract void HandleItemUpdated(IEnumerable<int> indexes);

        /// <summary>
        /// Rebuilds the derived deviation lists. It runs last in InitializeAllValues and after the
        /// baseline lists in InitializeBaselineItemAndValues, so amplitude and baseline values are
        /// already current.
        /// </summary>
        protected abstract void InitializeBaselineDeviationValues();

        #endregion abstract members


        /// <summary>
        /// Sets up the entity, the quality filter, the configuration and the four dimensions, but
        /// reads no items: m_dataItems and the value lists stay null until
        /// InitializeDataItemsAndValues runs.
        /// </summary>
        protected StaticDataSeries(TDe dataEntity, IDataEntitySeriesDataIdentifier dataIdentifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, DataHandling.DataSet.StateItemCollection machineUnitStateItemCollection)
            : base(analysisParameterManager, dataEntity, dataIdentifier, dataProvider, machineUnitStateItemCollection)
        {
            if (dataItemCollection == null)
            {
                throw new ArgumentNullException(nameof(dataItemCollection));
            }

            m_dataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
            // The entity's full display amplitude range in the measured-data rectifier becomes the
            // FloatRange of the amplitude dimension below.
            m_dataEntity.GetMinMaxAmplitudeFullDispayValues(m_dataEntity.MeasuredDataRectifier, out var amplitudeMin, out var amplitudeMax);
            m_dataItemsCollection = dataItemCollection;
            // Uses the base QualityFilterDefinition as it is at this moment; the field is readonly
            // and is not replaced afterwards.
            this._dataItemQualityFilter = new LantariaDataItemQualityFilter(QualityFilterDefinition);
            SeriesConfiguration = new SeriesConfigurationBase(dataEntity);

            var timeRangeFilterDescriptors = dataIdentifier.FiltersDescriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>();
            // With several time-range filters the earliest begin wins: begins at 09:00 and 07:30
            // give 07:30. Elapsed time is measured from this value.
            this._timeBeginFromFilterDescriptors = timeRangeFilterDescriptors.Any() ? timeRangeFilterDescriptors.Min(d => d.BeginTimestamp) : null;

            // Each dimension is registered under its type. The Initialize and handler methods
            // later fetch them by key and cast them, so all four entries have to exist before any
            // item is loaded.
            SeriesDimensions.Add(SeriesDimensionType.Time, new SeriesDimensionDateTime(SeriesDimensionType.Time, this));
            SeriesDimensions.Add(
                SeriesDimensionType.ElapsedTime,
                new SeriesDimensionFloat(
                    SeriesDimensionType.ElapsedTime,
                    this,
                    ElapsedTime,
                    ElapsedTime.DefaultUnit,
                    null));

            // Gets the entity's physical quantity, default unit and display range, with the
            // preferred rectifier passed twice and the measured-data rectifier last.
            var amplitudeDimension = new SeriesDimensionFloat(
                SeriesDimensionType.Amplitude,
                this,
                m_dataEntity.PhysicalQuantity,
                m_dataEntity.DefaultUnit,
                new FloatRange(amplitudeMin, amplitudeMax),
                m_dataEntity.PreferredRectifier,
                m_dataEntity.PreferredRectifier,
                m_dataEntity.MeasuredDataRectifier);
            SeriesDimensions.Add(SeriesDimensionType.Amplitude, amplitudeDimension);

            // When the entity has no known speed range, the rotation speed dimension gets a null
            // range.
            var rotationSpeedRange = m_dataEntity.TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(out var rotationSpeedMin, out var rotationSpeedMax) ? new FloatRange(rotationSpeedMin, rotationSpeedMax) : null;
            var rotationSpeedDimension = new SeriesDimensionFloat(SeriesDimensionType.RotationSpeed, this, RotationSpeed, RotationSpeed.DefaultUnit, rotationSpeedRange);
            SeriesDimensions.Add(SeriesDimensionType.RotationSpeed, rotationSpeedDimension);
        }

        /// <summary>
        /// Forwards to NotifySeriesModified without changing any state.
        /// </summary>
        public override void HandleSeriesModified()
        {
            NotifySeriesModified();
        }

        public override bool IsDimensionAvailable(SeriesDimensionType dimensionType)
        {
            // Rotation speed availability depends on the loaded data, since items may lack a
            // speed; the other axes follow the base rule.
            return dimensionType.Equals(SeriesDimensionType.RotationSpeed) ? IsRotationSpeedDimensionAvailable : base.IsDimensionAvailable(dimensionType);
        }

        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
        {
            // Only the identifier is replaced; the elapsed-time begin read from the filter
            // descriptors in the constructor stays as it was.
            DataIdentifier = seriesDataIdentifier;
        }

        /// <summary>
        /// Dispatches on the dimension type and boxes the result into T. T has to be float for
        /// amplitude, elapsed time and rotation speed and DateTime for time, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                var result = GetAmplitude(index, out var amplitudeValue);
                value = (T)(object)amplitudeValue;
                return result;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                var result = TryGetTime(index, out var timeValue);
                value = (T)(object)timeValue;
                return result;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                var result = TryGetElapsedTime(index, out var elapsedTimeValue);
                value = (T)(object)elapsedTimeValue;
                return result;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                var result = GetSpeed(index, out var rotationSpeedValue);
                value = (T)(object)rotationSpeedValue;
                return result;
            }

            // Any other dimension type throws NotSupportedException.
            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            try
            {
                Lock.EnterReadLock();
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Each array is a copy made under the read lock. The same boxing rule as in
                    // GetValue applies, so T has to match the stored type exactly.
                    return m_amplitudeValues.Select(v => (T)(object)v).ToArray();
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    // Time values come straight from the sorted keys, so they are in ascending
                    // order.
                    return m_dataItems.Keys.Select(v => (T)(object)v).ToArray();
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    return _elapsedTimeValues.Select(v => (T)(object)v).ToArray();
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    return _rotationSpeedValues.Select(v => (T)(object)v).ToArray();
                }

                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Only amplitude has FSD values. Time and elapsed time throw InvalidOperationException,
        /// while rotation speed and unknown types throw NotSupportedException, so a caller catching
        /// one exception type does not catch the other.
        /// </summary>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeFsd(index, out fsdValue);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                throw new InvalidOperationException("Dimension " + dimension.DimensionType.Name + " does not support FSD values.");
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                throw new InvalidOperationException("Dimension " + dimension.DimensionType.Name + " does not support FSD values.");
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " does not support FSD values.");
            }

            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return _amplitudeFsdValues.ToArray();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                throw new InvalidOperationException("Dimension " + dimension.DimensionType.Name + " does not support FSD values.");
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                throw new InvalidOperationException("Dimension " + dimension.DimensionType.Name + " does not support FSD values.");
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " does not support FSD values.");
            }

            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        /// <summary>
        /// This series offers no decibel forms; each decibel accessor in it throws
        /// NotSupportedException.
        /// </summary>
        public override bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue)
        {
            throw new NotSupportedException();
        }

        public override T[] GetDecibelValues<T>(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        public override bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue)
        {
            throw new NotSupportedException();
        }

        public override float[] GetDecibelFsdValues(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Amplitude reads the repeated baseline value. Elapsed time and rotation speed have no
        /// baseline of their own and return the point's value through GetValue, while time throws.
        /// </summary>
        public virtual bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeBaseline(index, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported for baseline");
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                return GetValue(index, dimension, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetValue(index, dimension, out value);
            }
            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        /// <summary>
        /// Amplitude returns a copy of the baseline list; elapsed time and rotation speed return
        /// their ordinary values; any other type throws.
        /// </summary>
        public virtual float[] GetBaselineValues(ISeriesDimensionFloat dimension)
        {
            float[] result;
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    result = this._amplitudeBaselineValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                return GetValues<float>(dimension);
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetValues<float>(dimension);
            }
            else
            {
                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported for baseline");
            }

            return result;
        }

        /// <summary>
        /// Only amplitude has a baseline FSD value; every other dimension throws
        /// NotSupportedException.
        /// </summary>
        public virtual bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeBaselineFsd(index, out value);
            }
            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        public virtual float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
        {
            float[] result;
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    result = this._amplitudeBaselineFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
            }

            return result;
        }

        public virtual bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    // An empty series reports NaN bounds and false. Because every baseline entry
                    // is the same number, min and max come out equal: a baseline of 3.5 on 20
                    // points gives 3.5 and 3.5.
                    if (m_dataItems.Count == 0)
                    {
                        minValue = float.NaN;
                        maxValue = float.NaN;

                        return false;
                    }

                    minValue = _amplitudeBaselineValues.Min();
                    maxValue = _amplitudeBaselineValues.Max();

                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported for baseline");
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                // Elapsed time and rotation speed fall back to the ordinary value range.
                return GetValueRange<float>(dimension, out minValue, out maxValue);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetValueRange<float>(dimension, out minValue, out maxValue);
            }

            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        public virtual bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                try
                {
                    Lock.EnterReadLock();

                    if (m_dataItems.Count == 0)
                    {
                        minValue = float.NaN;
                        maxValue = float.NaN;

                        return false;
                    }

                    // As with the plain baseline, all FSD entries are equal, so minimum and
                    // maximum match.
                    minValue = _amplitudeBaselineFsdValues.Min();
                    maxValue = _amplitudeBaselineFsdValues.Max();

                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                // These fall back to GetValueRangeFsd, which reports NaN and false for elapsed
                // time and rotation speed.
                return GetValueRangeFsd(dimension, out minValue, out maxValue);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetValueRangeFsd(dimension, out minValue, out maxValue);
            }

            throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
        }

        /// <summary>
        /// displayMode is not read; availability depends only on whether the units groups match.
        /// </summary>
        [Pure]
        public bool IsBaselineDeviationAvailable(SamplingMode displayMode)
        {
            return AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual();
        }

        /// <summary>
        /// Compares the units group of the entity's physical quantity with the units group of the
        /// baseline value, under the read lock.
        /// </summary>
        [Pure]
        public bool AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual()
        {
            Lock.EnterReadLock();
            try
            {
                // Casting to the base item type lets the switch read Type; each case then casts
                // through object to the concrete item type.
                var baselineItem = (StaticAnalysisParameterItem)m_baselineItem;

                UnitsGroup baselineUnitsGroup;
                // Takes the unit from the part of the baseline that carries its size: Value for
                // scalars, AmplitudeValue for vector, frequency line and phasor, and XValue for
                // cartesian pairs. Any other type throws NotSupportedException.
                switch (baselineItem.Type)
                {
                    case AnalysisParameterType.Scalar:
                        var scalarItem = (ScalarAnalysisParameterItem)(object)baselineItem;
                        baselineUnitsGroup = scalarItem.Value.Unit.UnitsGroup;
                        break;
                    case AnalysisParameterType.Vector:
                        var vectorItem = (VectorAnalysisParameterItem)(object)baselineItem;
                        baselineUnitsGroup = vectorItem.AmplitudeValue.Unit.UnitsGroup;
                        break;
                    case AnalysisParameterType.FrequencyLine:
                        var frequencyItem = (FrequencyLineAnalysisParameterItem)(object)baselineItem;
                        baselineUnitsGroup = frequencyItem.AmplitudeValue.Unit.UnitsGroup;
                        break;
                    case AnalysisParameterType.Phasor:
                        var phasorItem = (PhasorAnalysisParameterItem)(object)baselineItem;
                        baselineUnitsGroup = phasorItem.AmplitudeValue.Unit.UnitsGroup;
                        break;
                    case AnalysisParameterType.CartesianPair:
                        var cartesianItem = (CartesianPairAnalysisParameterItem)(object)baselineItem;
                        baselineUnitsGroup = cartesianItem.XValue.Unit.UnitsGroup;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return m_dataEntity.PhysicalQuantity.UnitsGroup.Equals(baselineUnitsGroup);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Decibel baseline and deviation forms are not offered either; each of these members
        /// throws NotSupportedException.
        /// </summary>
        public bool GetDecibelBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            throw new NotSupportedException();
        }

        public float[] GetDecibelBaselineValues(ISeriesDimensionFloat dimension)
        {
            throw new NotSupportedException();
        }

        public float[] GetDecibelBaselineFsdValues(ISeriesDimensionFloat dimension)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
        {
            throw new NotSupportedException();
        }

        public float[] GetDecibelBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
        {
            throw new NotSupportedException();
        }

        public float[] GetDecibelBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            throw new NotSupportedException();
        }

        public bool TryGetDecibelBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float decibelAmplitudeValue)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            throw new NotSupportedException();
        }

        public bool GetDecibelBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            throw new NotSupportedException();
        }

        #region ISeries1Index Members

        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            // An empty series, or a cursor without a reference dimension, yields OutOfRange with a
            // NaN index.
            if (PointCount == 0 || cursorDataPointValues.ReferenceDimension == null)
            {
                index = double.NaN;

                return IndexMode.OutOfRange;
            }

            // Each reference axis is searched in its own value list, with the cursor value cast to
            // float or DateTime to match that list.
            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetIndexFromAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                return GetIndexFromTime((DateTime)cursorDataPointValues.CursorValueForReferenceDimension, out index);
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                return GetIndexFromElapsedTime((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // Rotation speed is searched with two arrays, the speeds and the timestamp ticks,
                // with the cursor's associated time as the second search value.
                return GetIndexFromSpeedAndTime((float)cursorDataPointValues.CursorValueForReferenceDimension, cursorDataPointValues.AssociatedTimeValue, out index);
            }

            throw new NotSupportedException("Series dimension category " + cursorDataPointValues.ReferenceDimension.DimensionType.Name + " is not supported");
        }

        /// <summary>
        /// Integer-index overload; the int widens to double for GetAmplitude.
        /// </summary>
        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            return GetAmplitude(index, out amplitudeValue);
        }

        #endregion ISeries1Index Members

        #region ISeries Members

        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                // An empty series returns default(T) bounds and false before any list is read, so
                // Min and Max are never called on an empty list.
                if (m_dataItems.Count == 0)
                {
                    minValue = default(T);
                    maxValue = default(T);

                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    minValue = (T)(object)(m_amplitudeValues.Min());
                    maxValue = (T)(object)(m_amplitudeValues.Max());

                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    // Sorted keys make the first key the minimum and the last the maximum.
                    minValue = (T)(object)(m_dataItems.Keys.First());
                    maxValue = (T)(object)(m_dataItems.Keys.Last());

                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    // Elapsed times are built in timestamp order, and the code takes First and
                    // Last as the bounds; without a begin time every entry is 0, so both bounds
                    // are 0.
                    minValue = (T)(object)(_elapsedTimeValues.First());
                    maxValue = (T)(object)(_elapsedTimeValues.Last());

                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // NaN speeds are dropped first. If no speed remains the method reports false
                    // as for an empty series; speeds of NaN, 1200 and 1500 give 1200 and 1500.
                    var rotationSpeedValues = _rotationSpeedValues.Where(v => !float.IsNaN(v));
                    if (!rotationSpeedValues.Any())
                    {
                        minValue = default(T);
                        maxValue = default(T);

                        return false;
                    }

                    minValue = (T)(object)(rotationSpeedValues.Min());
                    maxValue = (T)(object)(rotationSpeedValues.Max());

                    return true;
                }

                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Only amplitude has FSD bounds. Unlike GetFsdValue, the other known axes report NaN and
        /// false here instead of throwing.
        /// </summary>
        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (m_dataItems.Count == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;

                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    minValue = _amplitudeFsdValues.Min();
                    maxValue = _amplitudeFsdValues.Max();

                    return true;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;

                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;

                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;

                    return false;
                }

                throw new NotSupportedException("Series dimension category " + dimension.DimensionType.Name + " is not supported");
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override LantariaQuality GetQuality(double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Valid indexes run from 0 to Count - 1 inclusive: with 4 points, 3.0 is accepted
                // and 3.2 throws ArgumentOutOfRangeException.
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // A fractional index lies between two points and merges both qualities, so index
                // 2.5 combines points 2 and 3. The upper neighbour exists because a fractional
                // index below Count - 1 has an integer part of at most Count - 2.
                if (index.HasDecimals())
                {
                    var itemAtFirstIndex = m_dataItems.Values[(int)index];
                    var itemAtSecondIndex = m_dataItems.Values[((int)index) + 1];

                    return LantariaQualityHelper.GetGlobalQuality(itemAtFirstIndex.Quality, itemAtSecondIndex.Quality);
                }

                return m_dataItems.Values[(int)index].Quality;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public SeverityLevel GetSeverity(double index)
        {
            Lock.EnterReadLock();
            try
            {
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Truncation picks the lower neighbour: index 2.7 reads point 2 first.
                var lowerIndex = (int)index;

                var itemAtFirstIndex = m_dataItems.Values[lowerIndex];
                var itemAtFirstSeverity = itemAtFirstIndex.SeverityLevel;

                if (index.HasDecimals())
                {
                    var itemAtSecondIndex = m_dataItems.Values[lowerIndex + 1];
                    var itemAtSecondSeverity = itemAtSecondIndex.SeverityLevel;

                    // Between two neighbours the larger severity wins; on a tie the first is
                    // returned, which carries the same level.
                    var comparison = itemAtFirstSeverity.CompareValueTo(itemAtSecondSeverity);

                    if (comparison == 0)
                    {
                        return itemAtFirstSeverity;
                    }

                    return comparison > 0 ? itemAtFirstSeverity : itemAtSecondSeverity;
                }

                return itemAtFirstSeverity;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override int GetQualityCount(LantariaQuality quality)
        {
            Lock.EnterReadLock();
            try
            {
                // A quality without a key yields zero.
                return _qualityCount.TryGetValue(quality, out var count) ? count : 0;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override IEnumerable<string> GetQualityErrors()
        {
            Lock.EnterReadLock();
            try
            {
                // Distinct errors across every filtered point, returned as an array copy.
                return m_dataItems.Values.SelectMany(d => d.QualityErrors).Distinct().ToArray();
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override IEnumerable<string> GetQualityErrors(double index)
        {
            Lock.EnterReadLock();
            try
            {
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                var firstItem = m_dataItems.Values[(int)index];

                var firstErrors = firstItem.QualityErrors;

                if (index.HasDecimals())
                {
                    var secondItem = m_dataItems.Values[((int)index) + 1];

                    // Neighbours of different quality report one localized Uncertain text instead
                    // of merging their error lists.
                    if (firstItem.Quality != secondItem.Quality)
                    {
                        return new[] { LantariaQuality.Uncertain.ToLocalizedString() };
                    }

                    var secondErrors = secondItem.QualityErrors;

                    // Neighbours of equal quality report the union of both error lists without
                    // duplicates.
                    return firstErrors.Union(secondErrors).Distinct();
                }

                return firstErrors;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Unit, rectifier, angle convention and both decibel reference changes all lead to the
        /// same recomputation of the changed dimension's lists.
        /// </summary>
        public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat seriesDimension)
        {
            HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        #endregion ISeries Members

        /// <summary>
        /// Reads the begin fixed in the constructor. It returns false with default(DateTime) when
        /// there is none, which makes every elapsed time 0.
        /// </summary>
        public bool TryGetBeginningOfElapsedTime(out DateTime elapsedTimeBegin)
        {
            if (_timeBeginFromFilterDescriptors.HasValue)
            {
                elapsedTimeBegin = _timeBeginFromFilterDescriptors.Value;

                return true;
            }

            elapsedTimeBegin = default(DateTime);

            return false;
        }

        /// <summary>
        /// Disposes the owned collection first, then clears the dimensions and detaches the event
        /// handlers before the base cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            m_dataItemsCollection.Dispose();
            SeriesDimensions.Clear();
            UnregisterDataItemCollectionEvents();
            base.Dispose();
        }

        /// <summary>
        /// Entry point for the first load, which also subscribes to the collection events; a filter
        /// rebuild calls the false overload so the handlers are not attached twice.
        /// </summary>
        protected void InitializeDataItemsAndValues()
        {
            InitializeDataItemsAndValues(true);
        }

        /// <summary>
        /// Empties the value lists in place under the write lock; virtual so derived types can
        /// clear their own lists too.
        /// </summary>
        protected virtual void ClearAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                m_amplitudeValues.Clear();
                _amplitudeBaselineValues.Clear();
                _amplitudeFsdValues.Clear();
                _amplitudeBaselineFsdValues.Clear();
                _elapsedTimeValues.Clear();
                _rotationSpeedValues.Clear();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Drops the baseline item under the write lock; virtual so derived types can drop further
        /// analysis parameter items.
        /// </summary>
        protected virtual void ClearAllAnalysisParameterItems()
        {
            Lock.EnterWriteLock();
            try
            {
                m_baselineItem = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Fetches the baseline item again under the write lock; virtual so derived types can load
        /// more items.
        /// </summary>
        protected virtual void InitializeAnalysisParameterItems()
        {
            Lock.EnterWriteLock();
            try
            {
                InitializeBaselineItem();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Order matters: per-point values come first, the baseline lists need the point count, and
        /// deviation values run last because they read amplitude and baseline lists. The called
        /// methods enter the write lock again while it is held here, so Lock has to accept
        /// recursive entry.
        /// </summary>
        protected virtual void InitializeAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                InitializeAmplitudeValues();
                InitializeElapsedTimeValues();
                InitializeRotationSpeedValues();
                InitializeBaselineValues();
                InitializeBaselineDeviationValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        protected override void HandleQualityDataFilterDefinitionChanged(SeriesQualityFilterDefinition oldQualityFilterDefinition, SeriesQualityFilterDefinition newQualityFilterDefinition)
        {
            Lock.EnterReadLock();
            try
            {
                // Nothing is rebuilt when every shown point still passes the filter and the number
                // of unfiltered items passing it equals the current point count: with 8 of 10
                // items shown and the same 8 passing, the method returns at once.
                if (m_dataItems.Count(i => this._dataItemQualityFilter.IsValid(i.Value)) == this.PointCount && this._unfilteredDataItems.Count(i => this._dataItemQualityFilter.IsValid(i)) == this.PointCount)
                {
                    return;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            // A filter built from the previous definition tells which items were hidden before, so
            // items that pass only now can be reported as added.
            var oldFilter = new LantariaDataItemQualityFilter(oldQualityFilterDefinition);

            var oldTimestamps = new List<DateTime>();
            var newTimestamps = new List<DateTime>();
            Lock.EnterUpgradeableReadLock();
            try
            {
                Lock.EnterWriteLock();
                try
                {
                    // Shown points that fail the current filter are reported as removed
                    // timestamps.
                    foreach (var item in m_dataItems)
                    {
                        if (!this._dataItemQualityFilter.IsValid(item.Value))
                        {
                            oldTimestamps.Add(item.Key);
                        }
                    }

                    // An item rejected by the old filter and accepted by the current one goes into
                    // newTimestamps as added.
                    foreach (var unfilteredDataItem in _unfilteredDataItems)
                    {
                        if (!oldFilter.IsValid(unfilteredDataItem) && this._dataItemQualityFilter.IsValid(unfilteredDataItem))
                        {
                            newTimestamps.Add(unfilteredDataItem.TimeStamp);
                        }
                    }

                    // Rebuilds everything rather than editing per item: the sorted list, counters,
                    // baseline item and value lists are cleared, then rebuilt from
                    // _unfilteredDataItems with the current filter.
                    m_dataItems.Clear();
                    _qualityCount.Clear();
                    ClearAllAnalysisParameterItems();
                    ClearAllValues();

                    // The false argument keeps the collection handlers from being subscribed a
                    // second time.
                    InitializeDataItemsAndValues(false);
                    InitializeAnalysisParameterItems();
                    InitializeQualityCounters();
                    InitializeAllValues();
                }
                finally
                {
                    Lock.ExitWriteLock();
                }

                // Listeners get a remove-all followed by an Add for every index from 0 to
                // PointCount - 1. These go out after the write lock is released but while the
                // upgradeable lock is still held.
                NotifyAllPointsRemoved();
                NotifyPointsChanged(Enumerable.Range(0, PointCount).Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }

            // The timestamp and series events are raised after every lock has been released.
            NotifyTimestampsModified(newTimestamps, oldTimestamps);
            NotifySeriesModified();
        }

        /// <summary>
        /// Only the lists expressed in the changed dimension are rebuilt. An amplitude change also
        /// rebuilds the baseline amplitude lists, which use the same unit and rectifier.
        /// </summary>
        protected virtual void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                InitializeAmplitudeValues();
                InitializeAmplitudeBaselineValues();
            }
            else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                InitializeElapsedTimeValues();
            }
            else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                InitializeRotationSpeedValues();
            }
        }

        protected override void HandleBaselineItemChanged(IAnalysisParameterItem baselineItem)
        {
            // Baseline changes for other configuration nodes are ignored; only a change for this
            // entity's Id reloads the baseline.
            if (!baselineItem.ConfigurationNodeId.Equals(m_dataEntity.Id))
            {
                return;
            }

            InitializeBaselineItemAndValues();
        }

        /// <summary>
        /// Reloads the baseline item and its lists whenever analysis parameter support changes.
        /// </summary>
        protected override void HandleAnalysisParameterSupportChanged()
        {
            InitializeBaselineItemAndValues();
        }

        /// <summary>
        /// Virtual, so derived types can add baseline lists for other axes; the base only keeps
        /// amplitude.
        /// </summary>
        protected virtual void InitializeBaselineValues()
        {
            InitializeAmplitudeBaselineValues();
        }

        /// <summary>
        /// Helper for derived types that builds one deviation and one FSD deviation per point as
        /// value minus baseline, with NaN wherever either lookup fails. A value of 4.2 against a
        /// baseline of 3.0 stores 1.2.
        /// </summary>
        protected void InitializeBaselineDeviationValues(ISeriesDimensionFloat seriesDimension, out List<float> baselineDeviationValues, out List<float> baselineDeviationFsdValues)
        {
            Lock.EnterWriteLock();
            try
            {
                // PointCount takes the read lock while this write lock is held, another case of
                // recursive entry.
                var count = PointCount;

                baselineDeviationValues = new List<float>(count);
                baselineDeviationFsdValues = new List<float>(count);

                for (var i = 0; i < count; i++)
                {
                    if (GetValue(i, seriesDimension, out float value) && GetBaselineValue(i, seriesDimension, out var baselineValue))
                    {
                        baselineDeviationValues.Add(value - baselineValue);
                    }
                    else
                    {
                        baselineDeviationValues.Add(float.NaN);
                    }

                    if (GetFsdValue(i, seriesDimension, out var fsdValue) && GetBaselineFsdValue(i, seriesDimension, out var baselineFsdValue))
                    {
                        baselineDeviationFsdValues.Add(fsdValue - baselineFsdValue);
                    }
                    else
                    {
                        baselineDeviationFsdValues.Add(float.NaN);
                    }
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Inserts at index so the deviation lists shift together with the base lists after an add;
        /// it has to be called in the ascending order in which HandleItemAdded receives the
        /// indexes.
        /// </summary>
        protected void AddBaselineDeviationValues(int index, ISeriesDimensionFloat seriesDimension, List<float> baselineDeviationValues, List<float> baselineDeviationFsdValues)
        {
            if (GetValue(index, seriesDimension, out float value) && GetBaselineValue(index, seriesDimension, out var baselineValue))
            {
                baselineDeviationValues.Insert(index, value - baselineValue);
            }
            else
            {
                baselineDeviationValues.Insert(index, float.NaN);
            }

            if (GetFsdValue(index, seriesDimension, out var fsdValue) && GetBaselineFsdValue(index, seriesDimension, out var baselineFsdValue))
            {
                baselineDeviationFsdValues.Insert(index, fsdValue - baselineFsdValue);
            }
            else
            {
                baselineDeviationFsdValues.Insert(index, float.NaN);
            }
        }

        /// <summary>
        /// Overwrites in place after an update, so the list lengths stay the same.
        /// </summary>
        protected void UpdateBaselineDeviationValue(int index, ISeriesDimensionFloat seriesDimension, List<float> baselineDeviationValues, List<float> baselineDeviationFsdValues)
        {
            if (GetValue(index, seriesDimension, out float value) && GetBaselineValue(index, seriesDimension, out var baselineValue))
            {
                baselineDeviationValues[index] = value - baselineValue;
            }
            else
            {
                baselineDeviationValues[index] = float.NaN;
            }

            if (GetFsdValue(index, seriesDimension, out var fsdValue) && GetBaselineFsdValue(index, seriesDimension, out var baselineFsdValue))
            {
                baselineDeviationFsdValues[index] = fsdValue - baselineFsdValue;
            }
            else
            {
                baselineDeviationFsdValues[index] = float.NaN;
            }
        }

        /// <summary>
        /// Raises BaselineDataChanged for derived types that change baseline data themselves.
        /// </summary>
        protected void NotifyBaselineDataChanged()
        {
            BaselineDataChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeDataItemsAndValues(bool registerDataItemCollectionEvents)
        {
            Lock.EnterWriteLock();
            try
            {
                if (registerDataItemCollectionEvents)
                {
                    RegisterDataItemCollectionEvents();
                }

                // Filled only on the first call; later rebuilds reuse the list kept current by the
                // handlers, so hidden items remain available.
                if (_unfilteredDataItems == null)
                {
                    _unfilteredDataItems = new List<TI>(m_dataItemsCollection.Cast<TI>());
                }

                // Only items passing the filter enter the sorted list. ToDictionary throws
                // ArgumentException if two valid items share a timestamp.
                m_dataItems = new SortedList<DateTime, TI>(_unfilteredDataItems.Where(i => this._dataItemQualityFilter.IsValid(i)).ToDictionary(i => i.TimeStamp));
                m_baselineItem = null;
                // The baseline is cleared and then fetched again from the manager, so a failed
                // fetch leaves null rather than an old item.
                InitializeAnalysisParameterItems();

                // A new dictionary, which InitializeQualityCounters then fills with a key for
                // every quality.
                _qualityCount = new Dictionary<LantariaQuality, int>();
                InitializeQualityCounters();

                InitializeAllValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void InitializeAmplitudeValues()
        {
            Lock.EnterWriteLock();
            try
            {
                // Creates new lists sized to the point count. Each amplitude is converted from the
                // measured-data rectifier for display and, separately, turned into an FSD value
                // from the raw amplitude.
                m_amplitudeValues = new List<float>(m_dataItems.Count);
                _amplitudeFsdValues = new List<float>(m_dataItems.Count);

                var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
                foreach (var item in m_dataItems.Values)
                {
                    var amplitude = item.GetAmplitude();

                    m_amplitudeValues.Add(amplitudeDimension.ConvertValue(amplitude, m_dataEntity.MeasuredDataRectifier));
                    _amplitudeFsdValues.Add(amplitudeDimension.ComputeFsdValueFromRawValue(amplitude));
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void InitializeAmplitudeBaselineValues()
        {
            Lock.EnterWriteLock();
            try
            {
                // One baseline applies to the whole series: the value is computed once and
                // repeated PointCount times, so the baseline lists match the point lists in
                // length.
                var count = PointCount;

                float baselineAmplitudeValue = float.NaN;
                float baselineAmplitudeFsdValue = float.NaN;

                if (m_baselineItem != null)
                {
                    var amplitudeDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];

                    // Display form of the baseline in the dimension's current unit and rectifier.
                    m_baselineItem.TryGetAmplitude(amplitudeDimension.Unit, amplitudeDimension.Rectifier, out baselineAmplitudeValue);

                    // The FSD form starts from the amplitude in the reference unit and the
                    // measured-data rectifier; if that read fails, the FSD baseline stays NaN.
                    if (m_baselineItem.TryGetAmplitude(amplitudeDimension.Unit.ReferenceUnit, this.m_dataEntity.MeasuredDataRectifier, out var inMeasuredRectifierBaselineAmplitudeValue))
                    {
                        baselineAmplitudeFsdValue = amplitudeDimension.ComputeFsdValueFromRawValue(inMeasuredRectifierBaselineAmplitudeValue);
                    }
                }

                // With no baseline item both lists hold NaN for every point.
                _amplitudeBaselineValues = Enumerable.Repeat(baselineAmplitudeValue, count).ToList();
                _amplitudeBaselineFsdValues = Enumerable.Repeat(baselineAmplitudeFsdValue, count).ToList();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void InitializeRotationSpeedValues()
        {
            Lock.EnterWriteLock();
            try
            {
                this._rotationSpeedValues = new List<float>(this.m_dataItems.Count);

                var rotationSpeedDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.RotationSpeed];
                foreach (var item in this.m_dataItems.Values)
                {
                    // Items without a speed get NaN, so the list keeps one entry per point.
                    var rotationSpeed = item.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(item.Speed) : float.NaN;

                    this._rotationSpeedValues.Add(rotationSpeed);
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void InitializeElapsedTimeValues()
        {
            Lock.EnterWriteLock();
            try
            {
                // Example: a begin of 10:00:00 and an item at 10:02:30 give 150 seconds, which are
                // then converted into the dimension's unit.
                if (this.TryGetBeginningOfElapsedTime(out var startTime))
                {
                    this._elapsedTimeValues = new List<float>(this.m_dataItems.Count);

                    var elapsedTimeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.ElapsedTime];
                    foreach (var elapsedTime in this.m_dataItems.Values.Select(item => item.TimeStamp - startTime))
                    {
                        this._elapsedTimeValues.Add(elapsedTimeDimension.ConvertValue((float)elapsedTime.TotalSeconds));
                    }
                }
                else
                {
                    // Without a begin time every point gets 0.
                    this._elapsedTimeValues = Enumerable.Repeat(0f, this.m_dataItems.Count).ToList();
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private void InitializeBaselineItem()
        {
            // Null when there is no manager or when the returned item is not a TAp.
            m_baselineItem = m_analysisParameterManager?.GetBaselineItem(m_dataEntity) as TAp;
        }

        /// <summary>
        /// Rebuilds the baseline item, its value lists and the derived deviation lists in one
        /// write-locked step, then raises BaselineDataChanged outside the lock.
        /// </summary>
        private void InitializeBaselineItemAndValues()
        {
            Lock.EnterWriteLock();
            try
            {
                InitializeBaselineItem();
                InitializeBaselineValues();
                InitializeBaselineDeviationValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
            NotifyBaselineDataChanged();
        }

        private void InitializeQualityCounters()
        {
            Lock.EnterWriteLock();
            try
            {
                _qualityCount.Clear();

                // Counts are recomputed from the filtered items: 3 items of one quality and 1 of
                // another give 3 and 1, and the loop below adds 0 for every other quality.
                foreach (var dataItemGroup in m_dataItems.Values.GroupBy(i => i.Quality))
                {
                    _qualityCount.Add(dataItemGroup.Key, dataItemGroup.Count());
                }

                // Every LantariaQuality value gets an entry, with zero for absent qualities. The ++ and
                // -- in the add, remove and update handlers can then use the indexer without a
                // missing key.
                foreach (var quality in Enum.GetValues(typeof(LantariaQuality)).Cast<LantariaQuality>().Where(quality => !_qualityCount.ContainsKey(quality)))
                {
                    _qualityCount.Add(quality, 0);
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Subscribes the three handlers for item changes, clear and end of notifications; a null
        /// collection is skipped.
        /// </summary>
        private void RegisterDataItemCollectionEvents()
        {
            if (m_dataItemsCollection == null)
            {
                return;
            }

            m_dataItemsCollection.ItemsChanged += OnDataItemCollectionItemsChanged;
            m_dataItemsCollection.ItemsCleared += OnDataItemsCollectionItemsCleared;
            m_dataItemsCollection.NotificationsEnd += OnDataItemSetNotificationsEnd;
        }

        /// <summary>
        /// Detaches the same three handlers, again skipping a null collection.
        /// </summary>
        private void UnregisterDataItemCollectionEvents()
        {
            if (m_dataItemsCollection == null)
            {
                return;
            }

            m_dataItemsCollection.ItemsChanged -= OnDataItemCollectionItemsChanged;
            m_dataItemsCollection.ItemsCleared -= OnDataItemsCollectionItemsCleared;
            m_dataItemsCollection.NotificationsEnd -= OnDataItemSetNotificationsEnd;
        }

        /// <summary>
        /// Each of these getters reads one value list through the index extension under the read
        /// lock, with a double index as used throughout the index-based API.
        /// </summary>
        private bool GetAmplitude(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(m_amplitudeValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetAmplitudeFsd(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(_amplitudeFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetAmplitudeBaseline(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(_amplitudeBaselineValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetAmplitudeBaselineFsd(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(_amplitudeBaselineFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetSpeed(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(_rotationSpeedValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool TryGetElapsedTime(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(_elapsedTimeValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Searches an array copy of the amplitude list taken under the read lock.
        /// </summary>
        private IndexMode GetIndexFromAmplitude(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                return value.GetIndexFromArray(m_amplitudeValues.ToArray(), out index);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private IndexMode GetIndexFromSpeedAndTime(float speedValue, DateTime dateTimeValue, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Both arrays follow the sorted point order, so a position in one matches the same
                // position in the other.
                var valuesForFirstArray = _rotationSpeedValues.ToArray();
                var valuesForSecondArray = m_dataItems.Keys.Select(dt => dt.Ticks).ToArray();

                return speedValue.GetIndexFrom2Arrays(valuesForFirstArray, dateTimeValue.Ticks, valuesForSecondArray, out index);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private IndexMode GetIndexFromElapsedTime(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                return value.GetIndexFromArray(_elapsedTimeValues.ToArray(), out index);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Reads a timestamp from the sorted keys by index.
        /// </summary>
        protected override bool TryGetTime(double index, out DateTime value)
        {
            Lock.EnterReadLock();
            try
            {
                return index.GetValueFromIndex(m_dataItems.Keys, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private IndexMode GetIndexFromTime(DateTime value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Timestamps are compared as ticks, so the same numeric search helper serves the
                // time axis.
                return value.Ticks.GetIndexFromArray(m_dataItems.Keys.Select(dt => dt.Ticks).ToArray(), out index);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Raised both for batch ends and for full changes such as a clear or a filter rebuild.
        /// </summary>
        private void NotifyTimestampsModified(IEnumerable<DateTime> addedTimestamps, IEnumerable<DateTime> removedTimestamps)
        {
            TimestampsModified?.Invoke(this, new TimestampsModifiedEventArgs(addedTimestamps, removedTimestamps));
        }

        /// <summary>
        /// Runs removals, then additions, then updates, each under its own write lock, and reports
        /// all touched indexes as one list of typed operations. Each group's indexes describe the
        /// lists right after that group ran, so listeners have to apply them in this order.
        /// </summary>
        private void OnDataItemCollectionItemsChanged(ISeriesDataItemCollection sender, MultipleItemsEventArgs<ILantariaDataItem> args)
        {
            var operations = new List<KeyValuePair<OperationType, int>>();
            Lock.EnterUpgradeableReadLock();
            try
            {
                operations.AddRange(HandleDataItemCollectionItemsRemoved(args.RemovedItems).Select(i => new KeyValuePair<OperationType, int>(OperationType.Remove, i)));
                operations.AddRange(HandleDataItemCollectionItemsAdded(args.AddedItems).Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));
                operations.AddRange(HandleDataItemCollectionItemsUpdated(args.UpdatedItems).Select(i => new KeyValuePair<OperationType, int>(OperationType.Update, i)));
                // No event is raised when the batch touched no shown point, for example when every
                // added item failed the filter.
                if (operations.Any())
                {
                    NotifyPointsChanged(operations);
                }
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        private void OnDataItemsCollectionItemsCleared(ISeriesDataItemCollection seriesDataItemCollection, EventArgs args)
        {
            IEnumerable<DateTime> removedTimestamps;
            Lock.EnterUpgradeableReadLock();
            try
            {
                // The old timestamps are captured first, since they are reported as removed once
                // the lists are emptied.
                removedTimestamps = m_dataItems.Keys.ToArray();

                Lock.EnterWriteLock();
                try
                {
                    _unfilteredDataItems.Clear();
                    // The keys stay present with zero counts, so the ++ and -- handlers keep
                    // working after a clear.
                    foreach (var quality in Enum.GetValues(typeof(LantariaQuality)).Cast<LantariaQuality>())
                    {
                        _qualityCount[quality] = 0;
                    }

                    m_dataItems.Clear();
                    m_amplitudeValues.Clear();
                    _amplitudeFsdValues.Clear();
                    _elapsedTimeValues.Clear();
                    _rotationSpeedValues.Clear();
                    _amplitudeBaselineValues.Clear();
                    _amplitudeBaselineFsdValues.Clear();
                    // Derived lists are cleared inside the same write lock, so no reader sees base
                    // and derived lists of different lengths.
                    HandleItemsCleared();

                }
                finally
                {
                    Lock.ExitWriteLock();
                }
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
            // Notifications go out after every lock is released; the removed timestamps go
            // straight into an event rather than through _removedTimestamps.
            NotifyAllPointsRemoved();
            NotifyTimestampsModified(new DateTime[0], removedTimestamps);
        }

        private IEnumerable<int> HandleDataItemCollectionItemsAdded(IEnumerable<ILantariaDataItem> items)
        {
            // OfType keeps only items of type TI; others are neither tracked nor shown.
            var addedDataItems = items.OfType<TI>();
            Lock.EnterWriteLock();
            try
            {
                // Every TI is tracked as unfiltered, even one failing the filter, so a later
                // filter change can reveal it.
                _unfilteredDataItems.AddRange(addedDataItems);
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            var validItems = addedDataItems.Where(i => this._dataItemQualityFilter.IsValid(i));

            var indexes = new List<int>(addedDataItems.Count());

            // With no valid item an empty list is returned and the shown lists are left untouched.
            if (!validItems.Any())
            {
                return indexes;
            }

            var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];
            var elapsedTimeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.ElapsedTime];
            var rotationSpeedDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.RotationSpeed];
            // The begin time is fetched once for the whole batch; rotationSpeedBegin receives the
            // elapsed-time begin and is used below for elapsed seconds.
            var hasElapsedTimeBegin = TryGetBeginningOfElapsedTime(out var rotationSpeedBegin);
            Lock.EnterWriteLock();
            try
            {
                float baselineAmplitudeValue = float.NaN;
                float baselineAmplitudeFsdValue = float.NaN;

                // The baseline values are computed once and inserted for each new point, the same
                // way InitializeAmplitudeBaselineValues fills them.
                if (m_baselineItem != null)
                {
                    m_baselineItem.TryGetAmplitude(amplitudeDimension.Unit, amplitudeDimension.Rectifier, out baselineAmplitudeValue);
                    if (m_baselineItem.TryGetAmplitude(amplitudeDimension.Unit.ReferenceUnit, m_dataEntity.MeasuredDataRectifier, out float inMeasuredRectifierBaselineAmplitudeValue))
                    {
                        baselineAmplitudeFsdValue = amplitudeDimension.ComputeFsdValueFromRawValue(inMeasuredRectifierBaselineAmplitudeValue);
                    }
                }

                // Items go in by ascending time, so each recorded index stays valid: with points
                // at 1:00 and 5:00, adding 2:00 then 3:00 gives indexes 1 and 2, and the second
                // insert lands after the first.
                foreach (var item in validItems.Cast<TI>().OrderBy(i => i.TimeStamp))
                {
                    try
                    {
                        // Add runs before any value list changes, so a duplicate timestamp throws
                        // ArgumentException here and the catch skips that item with every list
                        // still aligned.
                        m_dataItems.Add(item.TimeStamp, item);
                        var index = m_dataItems.Keys.IndexOf(item.TimeStamp);

                        indexes.Add(index);

                        var amplitude = item.GetAmplitude();

                        m_amplitudeValues.Insert(index, amplitudeDimension.ConvertValue(amplitude, m_dataEntity.MeasuredDataRectifier));
                        _amplitudeFsdValues.Insert(index, amplitudeDimension.ComputeFsdValueFromRawValue(amplitude));
                        _rotationSpeedValues.Insert(index, item.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(item.Speed) : float.NaN);
                        _elapsedTimeValues.Insert(index, hasElapsedTimeBegin ? elapsedTimeDimension.ConvertValue((float)(item.TimeStamp - rotationSpeedBegin).TotalSeconds) : 0);
                        // A key exists for every quality after InitializeQualityCounters, so the
                        // indexer never misses.
                        _qualityCount[item.Quality]++;

                        _amplitudeBaselineValues.Insert(index, baselineAmplitudeValue);
                        _amplitudeBaselineFsdValues.Insert(index, baselineAmplitudeFsdValue);
                    }
                    catch (ArgumentException)
                    {
                        // ignore errors here
                    }
                }

                // Derived types insert their own entries at the same indexes while the write lock
                // is still held.
                HandleItemAdded(indexes);
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            // Timestamps are queued for the NotificationsEnd event rather than raised for each
            // batch.
            lock (_addedTimestamps)
            {
                _addedTimestamps.AddRange(validItems.Select(i => i.TimeStamp).ToArray());
            }

            return indexes;
        }

        private IEnumerable<int> HandleDataItemCollectionItemsRemoved(IEnumerable<ILantariaDataItem> items)
        {
            Lock.EnterWriteLock();
            try
            {
                // Items are dropped from the unfiltered list first, whether or not they were
                // shown.
                items.OfType<TI>().ForEach(i => _unfilteredDataItems.Remove(i));
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            // The filter check uses ILantariaDataItem items directly. Only items passing the current
            // filter can be present in the filtered sorted list.
            var validItems = items.Where(i => this._dataItemQualityFilter.IsValid(i));

            if (!validItems.Any())
            {
                return new int[0];
            }

            // Indexes of shown items, with -1 for unknown timestamps dropped, sorted descending:
            // removing 5 then 2 from seven points keeps index 2 valid, whereas removing 2 first
            // would move the old point 5 to position 4.
            var indexes = validItems.Select(item => m_dataItems.Keys.IndexOf(item.TimeStamp)).Where(i => i != -1).OrderByDescending(i => i).ToList();
            Lock.EnterWriteLock();
            try
            {
                var indexCount = indexes.Count;
                for (var i = 0; i < indexCount; i++)
                {
                    var index = indexes[i];
                    // The quality is read before RemoveAt so the matching counter is decremented.
                    _qualityCount[m_dataItems.Values[index].Quality]--;
                    m_dataItems.RemoveAt(index);
                    m_amplitudeValues.RemoveAt(index);
                    _amplitudeFsdValues.RemoveAt(index);
                    _rotationSpeedValues.RemoveAt(index);
                    _amplitudeBaselineValues.RemoveAt(index);
                    _amplitudeBaselineFsdValues.RemoveAt(index);
                    _elapsedTimeValues.RemoveAt(index);
                }

                // Derived types receive the same descending indexes.
                HandleItemRemoved(indexes);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
            // Queued for NotificationsEnd, like additions.
            lock (_removedTimestamps)
            {
                _removedTimestamps.AddRange(validItems.Select(i => i.TimeStamp).ToArray());
            }

            return indexes;
        }

        private IEnumerable<int> HandleDataItemCollectionItemsUpdated(IEnumerable<ILantariaDataItem> items)
        {
            // Updates keep the point count; only items passing the filter are considered.
            var validItems = items.Where(i => this._dataItemQualityFilter.IsValid(i));
            var indexes = new List<int>(validItems.Count());
            if (!validItems.Any())
            {
                return indexes;
            }

            var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];
            var elapsedTimeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.ElapsedTime];
            var rotationSpeedDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.RotationSpeed];
            var hasElapsedTimeBegin = TryGetBeginningOfElapsedTime(out var rotationSpeedBegin);
            Lock.EnterWriteLock();
            try
            {
                foreach (var item in validItems.OfType<TI>())
                {
                    // An item whose timestamp is not among the filtered points is skipped, so
                    // the parallel lists stay aligned.
                    if (!m_dataItems.ContainsKey(item.TimeStamp))
                    {
                        continue;
                    }
                    // Counters move only when the quality changes: an item switching quality
                    // decrements the old count and increments the new one.
                    var oldQuality = m_dataItems[item.TimeStamp].Quality;
                    if (!oldQuality.Equals(item.Quality))
                    {
                        _qualityCount[oldQuality]--;
                        _qualityCount[item.Quality]++;
                    }

                    // Replacing by key keeps the position, so IndexOfKey gives the slot to
                    // overwrite in every value list.
                    m_dataItems[item.TimeStamp] = item;
                    var index = m_dataItems.IndexOfKey(item.TimeStamp);

                    indexes.Add(index);

                    // The baseline lists are left as they are, since the baseline value does not
                    // depend on the item.
                    m_amplitudeValues[index] = amplitudeDimension.ConvertValue(item.GetAmplitude(), m_dataEntity.MeasuredDataRectifier);
                    _amplitudeFsdValues[index] = amplitudeDimension.ComputeFsdValueFromRawValue(item.GetAmplitude());
                    _rotationSpeedValues[index] = item.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(item.Speed) : float.NaN;
                    if (hasElapsedTimeBegin)
                    {
                        _elapsedTimeValues[index] = elapsedTimeDimension.ConvertValue((float)(item.TimeStamp - rotationSpeedBegin).TotalSeconds);
                    }
                    else
                    {
                        _elapsedTimeValues[index] = 0f;
                    }
                }

                HandleItemUpdated(indexes);
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            return indexes;
        }

        /// <summary>
        /// Drains both queues under their own locks and raises one TimestampsModified with
        /// everything collected since the previous end; an empty batch still raises the event, with
        /// two empty arrays.
        /// </summary>
        private void OnDataItemSetNotificationsEnd(ISeriesDataItemCollection sender, EventArgs args)
        {
            IEnumerable<DateTime> addedTimestamps;
            lock (_addedTimestamps)
            {
                addedTimestamps = _addedTimestamps.ToArray();
                _addedTimestamps.Clear();
            }

            IEnumerable<DateTime> removedTimestamps;
            lock (_removedTimestamps)
            {
                removedTimestamps = _removedTimestamps.ToArray();
                _removedTimestamps.Clear();
            }

            NotifyTimestampsModified(addedTimestamps, removedTimestamps);
        }
    }

}
