/*
 * Keeps a phasor data series in memory. Per point, it holds phase and frequency lists alongside
 * the amplitude values kept by the base series, together with their Fsd variants, repeated
 * baseline values and baseline deviations. Public getters pick a list by the requested dimension
 * type and send anything else to the base series, reading under the shared Lock. Initialize
 * methods rebuild whole lists, and the Handle overrides insert, remove, clear or update entries so
 * every list stays index-aligned with m_dataItems.Values. SetBaseline and SetSlowRoll copy the
 * values at an index into a new PhasorAnalysisParameterItem and give it to the analysis parameter
 * manager. The cached slow-roll item is reloaded from that manager and announced through
 * SlowRollDataChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series
{
    #region PhasorSeries

    /// <summary>
    /// The kind of TimeSeries for vector data.
    /// </summary>
    public class PhasorSeries : StaticDataSeries<IPhasorDataEntity, ILantariaPhasorDataItem, PhasorAnalysisParameterItem>,
        IPhasorSeries, ISlowRollSeries, IRingSectorAcceptanceRegionAlarmSeries, IFrequencyLineSeries
    {
        /// <summary>
        /// Fixed figures returned by the SeriesLoad and SeriesOverhead overrides below; this class
        /// reads them nowhere else.
        /// </summary>
        private const int SERIE_LOAD = 3;
        private const int SERIE_OVERHEAD = 10;

        /// <summary>
        /// Raised with this series as sender after the cached slow-roll item has been reloaded,
        /// from InitializeAnalysisParameterItems, HandleSlowRollItemChanged and
        /// HandleAnalysisParameterSupportChanged.
        /// </summary>
        public event EventHandler<ISlowRollSeries, EventArgs> SlowRollDataChanged;

        /// <summary>
        /// Raw phase of the current baseline item as the helper extracts it, without conversion to
        /// the phase dimension's unit; null when no baseline item is loaded or the helper cannot
        /// extract a phase from it.
        /// </summary>
        public MeasuredPhysicalValue RawPhaseBaselineValue {
            get {
                if (m_baselineItem == null || !VectorSeriesHelper.TryGetPhaseBaselineRawValues(m_baselineItem, out MeasuredPhysicalValue value)) {
                    return null;
                }
                return value;
            }
        }

        /// <summary>
        /// Frequency counterpart of RawPhaseBaselineValue, with the same null result when there is
        /// no baseline item or no frequency in it.
        /// </summary>
        public MeasuredPhysicalValue RawFrequencyBaselineValue {
            get {
                if (m_baselineItem == null || !FrequencyLineSeriesHelper.TryGetFrequencyBaselineRawValues(m_baselineItem, out MeasuredPhysicalValue value)) {
                    return null;
                }
                return value;
            }
        }

        /// <summary>
        /// Built once in the constructor from the data entity and also exposed as
        /// SeriesConfiguration.
        /// </summary>
        public VectorSeriesConfiguration VectorSeriesConfiguration { get; }

        public override double SeriesLoad => SERIE_LOAD;

        public override double SeriesOverhead => SERIE_OVERHEAD;

        public override ISeriesConfiguration SeriesConfiguration => VectorSeriesConfiguration;

        /// <summary>
        /// First alarm of the ring-sector acceptance-region kind on the data entity, or null when
        /// it has none; the alarm list is queried on every read rather than cached.
        /// </summary>
        public IRingSectorAcceptanceRegionAlarm RingSectorAcceptanceRegionLimitsAlarm {
            get { return m_dataEntity.Alarms.OfType<IRingSectorAcceptanceRegionAlarm>().FirstOrDefault(); }
        }

        /// <summary>
        /// Each of these lists holds one entry per data item, in the same order as
        /// m_dataItems.Values, so entry i of every list belongs to the same point. The handlers
        /// below must insert, remove and clear all of them together, and the Initialize methods
        /// replace whole lists instead of editing them in place.
        /// </summary>
        private List<float> _amplitudeBaselineDeviationValues;
        private List<float> _amplitudeBaselineDeviationFsdValues;
        private List<float> _phaseValues;
        private List<float> _phaseFsdValues;
        /// <summary>
        /// Baseline lists repeat a single baseline value for every point; HandleItemAdded inserts
        /// NaN into them when no baseline item is loaded.
        /// </summary>
        private List<float> _phaseBaselineValues;
        private List<float> _phaseBaselineFsdValues;
        private List<float> _phaseBaselineDeviationValues;
        private List<float> _phaseBaselineDeviationFsdValues;
        private List<float> _frequencyValues;
        private List<float> _frequencyFsdValues;
        private List<float> _frequencyBaselineValues;
        private List<float> _frequencyBaselineFsdValues;
        private List<float> _frequencyBaselineDeviationValues;
        private List<float> _frequencyBaselineDeviationFsdValues;

        /// <summary>
        /// Slow-roll parameter item for this entity as last read from the analysis parameter
        /// manager. It is null when the manager returns nothing or an item of another type, and
        /// then both slow-roll vector getters return false.
        /// </summary>
        private PhasorAnalysisParameterItem _slowRollItem;

        public PhasorSeries(IPhasorDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier,
            ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager,
            StateItemCollection stateItemCollection)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, stateItemCollection)
        {
            // add series dimensions
            var phaseDimension = new SeriesDimensionFloat(SeriesDimensionType.Phase, this, m_dataEntity.PhasePhysicalQuantity,
                                                         m_dataEntity.PhasePhysicalQuantity.DefaultUnit, null, m_dataEntity.PhasePreferredRectifier,
                                                         m_dataEntity.PhasePreferredRectifier, m_dataEntity.PhaseMeasuredDataRectifier, null, 1f);
            // Phase is registered before InitializeDataItemsAndValues runs, because the phase
            // initializers look it up in SeriesDimensions by type.
            SeriesDimensions.Add(SeriesDimensionType.Phase, phaseDimension);
            // The frequency full display range comes from the data entity. For example, a minimum
            // of 0 and a maximum of 100 become the FloatRange of the frequency dimension.
            m_dataEntity.GetMinMaxFrequencyFullDispayValues(out float minFrequencyFullDisplay, out float maxFrequencyFullDisplay);
            var frequencyDimension = new SeriesDimensionFloat(SeriesDimensionType.Frequency, this, m_dataEntity.FrequencyPhysicalQuantity,
                                                              m_dataEntity.FrequencyPhysicalQuantity.DefaultUnit,
                                                              new FloatRange(minFrequencyFullDisplay, maxFrequencyFullDisplay));
            SeriesDimensions.Add(SeriesDimensionType.Frequency, frequencyDimension);
            SetDefaultDecimalPlaces();
            VectorSeriesConfiguration = new VectorSeriesConfiguration(dataEntity);

            // Initialization runs under the write lock. The Initialize overrides of this class
            // take the write lock again on the same thread when they are reached from here, so the
            // lock has to permit re-entry.
            Lock.EnterWriteLock();
            try
            {
                // Ensure initialisation order because of dependent values
                InitializeDataItemsAndValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #region Public methods


        /// <summary>
        /// Phase and Frequency are served from this class's lists, and other dimension types go to
        /// the base series. The float result is boxed and cast to T, so T must be float for these
        /// two dimensions or the cast throws InvalidCastException.
        /// </summary>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                // Phase goes through the angle lookup with the caller's dimension, frequency
                // through the plain lookup. The cast to ISeriesDimensionFloat matches the float
                // dimension created in the constructor.
                bool retValue = GetPhaseValue(index, out float temp, (ISeriesDimensionFloat)dimension);
                value = (T)(object)temp;
                return retValue;
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                bool retValue = GetFrequencyValue(index, out float temp);
                value = (T)(object)temp;
                return retValue;
            }
            return base.GetValue(index, dimension, out value);
        }

        /// <summary>
        /// Returns a new array built from the list under the read lock, so the caller gets a
        /// snapshot that later inserts or removals do not alter. For Phase and Frequency, T must be
        /// float.
        /// </summary>
        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _phaseValues.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _frequencyValues.Select(v => (T)(object)v).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            return base.GetValues<T>(dimension);
        }

        /// <summary>
        /// Same dispatch as GetValue, but reads the Fsd lists, which already hold floats, so no
        /// cast to T is involved.
        /// </summary>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return GetPhaseFsdValue(index, out fsdValue, (ISeriesDimensionFloat)dimension);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyFsdValue(index, out fsdValue);
            }
            return base.GetFsdValue(index, dimension, out fsdValue);
        }

        /// <summary>
        /// Snapshot copy of the whole Fsd list for Phase or Frequency; other dimensions come from
        /// the base series.
        /// </summary>
        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _phaseFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _frequencyFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            return base.GetFsdValues(dimension);
        }

        /// <summary>
        /// Baseline value at an index. Because the baseline lists repeat one value for every point,
        /// every index the helpers accept yields the same number for Phase or Frequency.
        /// </summary>
        public override bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return GetPhaseBaselineValue(index, out value, dimension);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyBaselineValue(index, out value);
            }
            return base.GetBaselineValue(index, dimension, out value);
        }

        /// <summary>
        /// Snapshot copy of the repeated baseline list; its length equals the point count.
        /// </summary>
        public override float[] GetBaselineValues(ISeriesDimensionFloat dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _phaseBaselineValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _frequencyBaselineValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            return base.GetBaselineValues(dimension);
        }

        /// <summary>
        /// Fsd counterpart of GetBaselineValue, with the same phase-angle and frequency-plain
        /// split.
        /// </summary>
        public override bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return GetPhaseBaselineFsdValue(index, out value, dimension);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyBaselineFsdValue(index, out value);
            }
            return base.GetBaselineFsdValue(index, dimension, out value);
        }

        public override float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _phaseBaselineFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                try
                {
                    Lock.EnterReadLock();
                    return _frequencyBaselineFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            return base.GetBaselineFsdValues(dimension);
        }

        /// <summary>
        /// Unlike the other getters, this one has no base fallback. Amplitude, Phase and Frequency
        /// read the deviation lists kept here, RotationSpeed returns the plain value, and any other
        /// dimension type throws NotSupportedException. The baseDimension argument is not used.
        /// </summary>
        public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeBaselineDeviationValue(index, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return GetPhaseBaselineDeviationValue(index, out value, dimension);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyBaselineDeviationValue(index, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // For RotationSpeed the reported deviation is the value itself, routed back
                // through GetValue and from there to the base series.
                return GetValue(index, dimension, out value);
            }
            throw new NotSupportedException(Strings.Unsupported_GetBaselineDeviationValue_DimensionType + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Array counterpart of GetBaselineDeviationValue with the same four supported dimension
        /// types. Each branch copies its list under the read lock.
        /// </summary>
        public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    return _amplitudeBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                Lock.EnterReadLock();
                try
                {
                    return _phaseBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return _frequencyBaselineDeviationValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // RotationSpeed values come from GetValues, called here without this method
                // holding the read lock.
                return GetValues<float>(dimension);
            }
            throw new NotSupportedException(Strings.Unsupported_GetBaselineDeviationValues_DimensionType + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Fsd counterpart: RotationSpeed maps to the ordinary Fsd value, and baseDimensionType is
        /// not used.
        /// </summary>
        public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return GetAmplitudeBaselineDeviationFsdValue(index, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return GetPhaseBaselineDeviationFsdValue(index, out value, dimension);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetFrequencyBaselineDeviationFsdValue(index, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetFsdValue(index, dimension, out value);
            }
            throw new NotSupportedException(Strings.Unsupported_GetBaselineDeviationFsdValue_DimensionType + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Array form of the deviation Fsd getter. It supports the same dimension types and throws
        /// for any other.
        /// </summary>
        public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    return _amplitudeBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                Lock.EnterReadLock();
                try
                {
                    return _phaseBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    return _frequencyBaselineDeviationFsdValues.ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return GetFsdValues(dimension);
            }
            throw new NotSupportedException(Strings.Unsupported_GetBaselineDeviationFsdValues_DimensionType + dimension.DimensionType.Name);
        }

        /// <summary>
        /// Reads the amplitude deviation list directly. baseDimension is not used, and the int
        /// index widens to double for the lookup.
        /// </summary>
        public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
        {
            return GetAmplitudeBaselineDeviationValue(index, out amplitudeValue);
        }

        /// <summary>
        /// Reports the baseline range for Phase or Frequency. The m_dataItems.Count guard comes
        /// first because Min and Max throw on an empty sequence, and it relies on the baseline
        /// lists having as many entries as m_dataItems. Because each list repeats one baseline
        /// value, min and max normally come out equal: three entries of 12.5 give 12.5 and 12.5.
        /// </summary>
        public override bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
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

                    minValue = _phaseBaselineValues.Min();
                    maxValue = _phaseBaselineValues.Max();

                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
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

                        minValue = _frequencyBaselineValues.Min();
                        maxValue = _frequencyBaselineValues.Max();

                        return true;
                    }
                    finally
                    {
                        Lock.ExitReadLock();
                    }
                }
            return base.GetBaselineValueRange(dimension, out minValue, out maxValue);
        }

        /// <summary>
        /// Same as GetBaselineValueRange, but over the baseline Fsd lists.
        /// </summary>
        public override bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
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

                    minValue = _phaseBaselineFsdValues.Min();
                    maxValue = _phaseBaselineFsdValues.Max();

                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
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

                    minValue = _frequencyBaselineFsdValues.Min();
                    maxValue = _frequencyBaselineFsdValues.Max();

                    return true;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            return base.GetBaselineValueRangeFsd(dimension, out minValue, out maxValue);
        }

        /// <summary>
        /// NaN entries are dropped before Min and Max, so points without a computable deviation
        /// take no part. When nothing is left, as in an empty series or one with only NaN
        /// deviations, both outputs are NaN and the result is false. Values are copied under the
        /// lock, and the range is computed after the lock is released.
        /// </summary>
        public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            float[] baselineDeviationValues;

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();

                try
                {
                    // Example: deviations [NaN, 2, -1] become [2, -1], which gives min -1 and max
                    // 2.
                    baselineDeviationValues = _amplitudeBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                Lock.EnterReadLock();

                try
                {
                    baselineDeviationValues = _phaseBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();

                try
                {
                    baselineDeviationValues = _frequencyBaselineDeviationValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                // Unsupported dimension types throw instead of falling back to the base series.
                throw new NotSupportedException(Strings.Unsupported_GetBaselineDeviationValueRange_DimensionType +
                                                dimension.DimensionType.Name);
            }

            if (baselineDeviationValues.Length == 0)
            {
                minValue = float.NaN;
                maxValue = float.NaN;

                return false;
            }
            minValue = baselineDeviationValues.Min();
            maxValue = baselineDeviationValues.Max();

            return true;
        }

        /// <summary>
        /// Fsd counterpart of GetBaselineDeviationValueRange, with the same NaN filtering and
        /// empty-result handling.
        /// </summary>
        public override bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            float[] baselineDeviationFsdValues;

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();

                try
                {
                    baselineDeviationFsdValues = _amplitudeBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                Lock.EnterReadLock();

                try
                {
                    baselineDeviationFsdValues = _phaseBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();

                try
                {
                    baselineDeviationFsdValues = _frequencyBaselineDeviationFsdValues.Where(v => !float.IsNaN(v)).ToArray();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            else
            {
                throw new NotSupportedException(Strings.Unsupported_GetBaselineDeviationValueRange_DimensionType +
                                                dimension.DimensionType.Name);
            }

            if (baselineDeviationFsdValues.Length == 0)
            {
                minValue = float.NaN;
                maxValue = float.NaN;

                return false;
            }
            minValue = baselineDeviationFsdValues.Min();
            maxValue = baselineDeviationFsdValues.Max();

            return true;
        }

        /// <summary>
        /// Sets the dataItem at <paramref name="index" /> as baseline according to the dataitem's configuration.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when <paramref name="index" /> falls out of the range of the dataset.</exception>
        /// <exception cref="InvalidOperationException">Thrown when a value needed to set the baseline could not be found.</exception>
        /// <param name="index">the index</param>
        public override void SetBaseline(double index)
        {
            // The write lock is held for the whole operation, including the GetValue reads below,
            // which take the read lock on the same thread.
            Lock.EnterWriteLock();
            try
            {
                // Bounds check against the point count. With 5 items the accepted indices run from
                // 0 to 4, so 3.5 passes while 4.5 or -0.1 throw. With no items, Count - 1 is -1
                // and every index throws.
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // The manager supplies the baseline parameter entity for this data entity, and its
                // definition id is stored on the new item.
                IAnalysisParameterEntity analysisParameter = m_analysisParameterManager.GetBaselineEntity(m_dataEntity);
                if (analysisParameter == null)
                {
                    throw new InvalidOperationException(Strings.Proble_BaselineProblem);
                }
                var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
                var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
                var frequencyDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];

                // All three values must be available at the index. If any lookup fails, no item is
                // created and the manager receives nothing.
                if (!GetValue(index, amplitudeDimension, out float amplitude) ||
                    !GetValue(index, phaseDimension, out float phase) || !GetValue(index, frequencyDimension, out float frequency))
                {
                    throw new InvalidOperationException(Strings.Problem_BaselineValue);
                }
                // The item is stamped with the environment's current time and carries each value
                // with the dimension's current unit and rectifier, so it records the values as the
                // dimensions present them.
                var baselineAnalysisParameterItem = new PhasorAnalysisParameterItem(m_dataEntity.Id,
                                                                                    analysisParameter.Identifier.DefinitionId,
                                                                                    LantariaEnvironment.Instance.Now)
                                                    {
                                                        AmplitudeValue = new PhysicalValue(amplitude, amplitudeDimension.Unit, true),
                                                        PhaseValue = new PhysicalValue(phase, phaseDimension.Unit, true),
                                                        FrequencyValue =
                                                            new PhysicalValue(frequency, frequencyDimension.Unit, true),
                                                        AmplitudeRectifier =
                                                            amplitudeDimension.Rectifier,
                                                        PhaseRectifier = phaseDimension.Rectifier,
                                                        FrequencyRectifier = frequencyDimension.Rectifier
                                                    };

                // This method leaves the cached baseline lists of this series untouched; they
                // change only through InitializeBaselineValues, a dimension change or newly added
                // items.
                m_analysisParameterManager.SetAnalysisParameterItem(baselineAnalysisParameterItem);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Returns the slow-roll amplitude and phase converted by the helper for the current
        /// amplitude and phase dimensions. Both outputs are NaN and the result is false when no
        /// slow-roll item is cached.
        /// </summary>
        public bool GetSlowRollVector(out float amplitudeValue, out float phaseValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (_slowRollItem == null)
                {
                    amplitudeValue = float.NaN;
                    phaseValue = float.NaN;
                    return false;
                }
                var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
                var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
                VectorSeriesHelper.GetSlowRollValues(m_dataEntity, amplitudeDimension, phaseDimension, _slowRollItem, out amplitudeValue, out phaseValue);
            }
            finally
            {
                Lock.ExitReadLock();
            }
            
            // Reached only after the helper ran; its outputs are returned as they are.
            return true;
        }

        /// <summary>
        /// Unlike GetSlowRollVector, this converts the raw stored values to the reference unit and
        /// the entity's measured-data rectifiers instead of using the dimensions' display settings.
        /// </summary>
        public bool GetMeasuredSlowRollVector(out float amplitudeValue, out float phaseValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (_slowRollItem == null)
                {
                    amplitudeValue = float.NaN;
                    phaseValue = float.NaN;
                    return false;
                }
                VectorSeriesHelper.GetRawSlowRollValues(_slowRollItem, out MeasuredPhysicalValue amplitude, out MeasuredPhysicalValue phase);
                // If the item lacks either raw value, the pair is reported as missing instead of
                // returning one converted value alone.
                if (amplitude != null && phase != null)
                {
                    amplitudeValue = amplitude.TryConvertToReferenceUnitAndRectifier(m_dataEntity.MeasuredDataRectifier);
                    phaseValue = phase.TryConvertToReferenceUnitAndRectifier(m_dataEntity.PhaseMeasuredDataRectifier);
                    return true;
                }

                amplitudeValue = float.NaN;
                phaseValue = float.NaN;
                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Mirror of SetBaseline for the slow-roll parameter, with the same index rule and locking.
        /// Only amplitude and phase are captured, and the frequency fields are set to null.
        /// </summary>
        public void SetSlowRoll(double index)
        {
            Lock.EnterWriteLock();
            try
            {
                if (index < 0 || index > m_dataItems.Count - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }
                
                IAnalysisParameterEntity analysisParameter = m_analysisParameterManager.GetSlowRollEntity(m_dataEntity);
                
                if (analysisParameter == null)
                {
                    throw new InvalidOperationException(Strings.Problem_AnalysisParameterEntity);
                }
                var amplitudeDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Amplitude];
                var phaseDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];

                // Frequency is not looked up, so a point without a usable frequency can still
                // become the slow-roll reference.
                if (!GetValue(index, amplitudeDimension, out float amplitude) || !GetValue(index, phaseDimension, out float phase))
                {
                    throw new InvalidOperationException(Strings.Problem_AmplitudeOrPhaseValue);
                }
                var slowRollAnalysisParameterItem = new PhasorAnalysisParameterItem(m_dataEntity.Id,
                                                                                    analysisParameter.Identifier.DefinitionId,
                                                                                    LantariaEnvironment.Instance.Now)
                                                    {
                                                        AmplitudeValue = new PhysicalValue(amplitude, amplitudeDimension.Unit, true),
                                                        PhaseValue = new PhysicalValue(phase, phaseDimension.Unit, true),
                                                        AmplitudeRectifier =
                                                            amplitudeDimension.Rectifier,
                                                        PhaseRectifier = phaseDimension.Rectifier,
                                                        FrequencyValue = null,
                                                        FrequencyRectifier = null
                                                    };

                m_analysisParameterManager.SetAnalysisParameterItem(slowRollAnalysisParameterItem);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Maps cursor values to a point index. An empty series gives NaN and OutOfRange before any
        /// dimension is inspected. A Phase cursor is resolved together with the associated
        /// amplitude, a Frequency cursor by frequency alone, and other reference dimensions go to
        /// the base series.
        /// </summary>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            if (PointCount == 0)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }
            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return GetIndexFromPhaseAndAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension,
                                                     cursorDataPointValues.AssociatedAmplitudeValue,
                                                     (ISeriesDimensionFloat)cursorDataPointValues.ReferenceDimension, out index);
            }
            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return GetIndexFromFrequency((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
            }
            return base.GetIndex(cursorDataPointValues, out index);
        }

        /// <summary>
        /// Whole-list range for Phase or Frequency under the read lock. The empty check runs before
        /// the dimension test, so an empty series returns false with default values for every
        /// dimension without calling the base. As with GetValue, T must be float for the two local
        /// dimensions, and the base call is made while this read lock is still held.
        /// </summary>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            Lock.EnterReadLock();

            try
            {
                if (m_dataItems.Count == 0)
                {
                    minValue = default(T);
                    maxValue = default(T);

                    return false;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
                {
                    minValue = (T)(object)_phaseValues.Min();
                    maxValue = (T)(object)_phaseValues.Max();

                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    minValue = (T)(object)_frequencyValues.Min();
                    maxValue = (T)(object)_frequencyValues.Max();

                    return true;
                }
                return base.GetValueRange(dimension, out minValue, out maxValue);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion Public methods

        #region Private members

        /// <summary>
        /// Phase and frequency lists are rebuilt before the base initialization runs; each helper
        /// takes the write lock again inside this one.
        /// </summary>
        protected override void InitializeAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                InitializePhaseValues();
                InitializeFrequencyValues();
                base.InitializeAllValues();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Reloads the slow-roll item after the base items under one write lock. It then raises
        /// SlowRollDataChanged once the lock has been released, so subscribers do not run while the
        /// lock is held.
        /// </summary>
        protected override void InitializeAnalysisParameterItems()
        {
            Lock.EnterWriteLock();

            try
            {
                base.InitializeAnalysisParameterItems();
                InitializeSlowRollItem();
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            NotifySlowRollDataChanged();
        }

        /// <summary>
        /// Drops the cached slow-roll item together with the base items; no SlowRollDataChanged
        /// event is raised here.
        /// </summary>
        protected override void ClearAllAnalysisParameterItems()
        {
            Lock.EnterWriteLock();

            try
            {
                base.ClearAllAnalysisParameterItems();
                _slowRollItem = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Empties every list kept by this class after the base values, under the write lock, and
        /// keeps the same list objects in place.
        /// </summary>
        protected override void ClearAllValues()
        {
            Lock.EnterWriteLock();

            try
            {
                base.ClearAllValues();
                _phaseValues.Clear();
                _phaseFsdValues.Clear();
                _phaseBaselineValues.Clear();
                _phaseBaselineFsdValues.Clear();
                _phaseBaselineDeviationValues.Clear();
                _phaseBaselineDeviationFsdValues.Clear();
                _frequencyValues.Clear();
                _frequencyFsdValues.Clear();
                _frequencyBaselineValues.Clear();
                _frequencyBaselineFsdValues.Clear();
                _frequencyBaselineDeviationValues.Clear();
                _frequencyBaselineDeviationFsdValues.Clear();
                _amplitudeBaselineDeviationValues.Clear();
                _amplitudeBaselineDeviationFsdValues.Clear();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// A changed Phase or Frequency dimension has its values, baselines and deviations rebuilt
        /// in that order. The deviation step runs last because the amplitude and phase deviation
        /// helper is given the series itself. Other dimension types only reach the base handler.
        /// </summary>
        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                InitializePhaseValues();
                InitializePhaseBaselineValues();
                InitializeAmplitudeAndPhaseBaselineDeviationValues();
            }
            else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                InitializeFrequencyValues();
                InitializeFrequencyBaselineValues();
                InitializeFrequencyBaselineDeviationValues();
            }
            base.HandleSeriesDimensionFloatChanged(seriesDimension);
        }

        /// <summary>
        /// Inserts one entry per new index into every list. Baseline values do not depend on the
        /// item, so they are worked out once before the loop. They stay NaN when no baseline item
        /// is loaded or a conversion does not succeed.
        /// </summary>
        protected override void HandleItemAdded(IEnumerable<int> indexes)
        {
            var phaseDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            float minPhaseFullDisplay = phaseDimension.FullDisplayRange.Min;
            float maxPhaseFullDisplay = phaseDimension.FullDisplayRange.Max;
            var frequencyDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
            float phaseBaselineValue = float.NaN;
            float phaseBaselineFsdValue = float.NaN;
            float frequencyBaselineValue = float.NaN;
            float frequencyBaselineFsdValue = float.NaN;
            if (m_baselineItem != null)
            {
                // Phase baseline converted to the dimension's unit and rectifier; its Fsd uses the
                // phase full display range read above.
                if (m_baselineItem.TryGetPhase(phaseDimension.Unit, phaseDimension.Rectifier, out phaseBaselineValue))
                {
                    phaseBaselineFsdValue =
                        SeriesHelper.ComputeFsdValue(phaseBaselineValue, minPhaseFullDisplay, maxPhaseFullDisplay);
                }
                // The frequency baseline value is read in the dimension's unit. Its Fsd is
                // computed from the reference-unit value, matching how item frequencies are passed
                // unconverted to the same Fsd method below.
                m_baselineItem.TryGetFrequency(frequencyDimension.Unit, out frequencyBaselineValue);
                if (m_baselineItem.TryGetFrequency(frequencyDimension.Unit.ReferenceUnit, out float frequencyBaselineReferenceValue))
                {
                    frequencyBaselineFsdValue = frequencyDimension.ComputeFsdValueFromRawValue(frequencyBaselineReferenceValue);
                }
            }
            // Each index refers to m_dataItems, which already holds the new items, and every
            // Insert uses it directly, so indexes must arrive in ascending order. With 4 existing
            // points and new items at 4 and 5, inserting 4 first keeps 5 within the list length.
            foreach (int itemIndex in indexes)
            {
                ILantariaPhasorDataItem item = m_dataItems.Values[itemIndex];
                float phase = phaseDimension.ConvertValue(item.Value.Phase, m_dataEntity.PhaseMeasuredDataRectifier);
                _phaseValues.Insert(itemIndex, phase);
                _phaseFsdValues.Insert(itemIndex, SeriesHelper.ComputeFsdValue(phase, minPhaseFullDisplay, maxPhaseFullDisplay));
                _frequencyValues.Insert(itemIndex, frequencyDimension.ConvertValue(item.Value.Frequency, null));
                _frequencyFsdValues.Insert(itemIndex, frequencyDimension.ComputeFsdValueFromRawValue(item.Value.Frequency));
                _phaseBaselineValues.Insert(itemIndex, phaseBaselineValue);
                _phaseBaselineFsdValues.Insert(itemIndex, phaseBaselineFsdValue);
                _frequencyBaselineValues.Insert(itemIndex, frequencyBaselineValue);
                _frequencyBaselineFsdValues.Insert(itemIndex, frequencyBaselineFsdValue);
                // The amplitude and phase deviation helpers receive the series itself, so they run
                // only after this item's phase and baseline entries have been inserted.
                VectorSeriesHelper.GetBaselineDeviationValue(this, itemIndex, out float amplitudeBaselineDeviation, out float phaseBaselineDeviation);
                _amplitudeBaselineDeviationValues.Insert(itemIndex, amplitudeBaselineDeviation);
                _phaseBaselineDeviationValues.Insert(itemIndex, phaseBaselineDeviation);
                VectorSeriesHelper.GetBaselineDeviationFsdValue(this, itemIndex, out float amplitudeBaselineDeviationFsd, out float phaseBaselineDeviationFsd);
                _amplitudeBaselineDeviationFsdValues.Insert(itemIndex, amplitudeBaselineDeviationFsd);
                _phaseBaselineDeviationFsdValues.Insert(itemIndex, phaseBaselineDeviationFsd);
                // Frequency deviations for the new index are handed to AddBaselineDeviationValues
                // together with both frequency deviation lists.
                AddBaselineDeviationValues(itemIndex, frequencyDimension, _frequencyBaselineDeviationValues, _frequencyBaselineDeviationFsdValues);
            }
        }

        /// <summary>
        /// Removes entries from the highest index down, so earlier removals never shift positions
        /// still to be removed. Removing 1 and 3 from five points takes 3 first; ascending order
        /// would instead remove the point that was originally at 4.
        /// </summary>
        protected override void HandleItemRemoved(IEnumerable<int> indexes)
        {
            foreach (int index in indexes.OrderByDescending(i => i))
            {
                _phaseValues.RemoveAt(index);
                _phaseFsdValues.RemoveAt(index);
                _frequencyValues.RemoveAt(index);
                _frequencyFsdValues.RemoveAt(index);
                _phaseBaselineValues.RemoveAt(index);
                _phaseBaselineFsdValues.RemoveAt(index);
                _frequencyBaselineValues.RemoveAt(index);
                _frequencyBaselineFsdValues.RemoveAt(index);
                _amplitudeBaselineDeviationValues.RemoveAt(index);
                _amplitudeBaselineDeviationFsdValues.RemoveAt(index);
                _phaseBaselineDeviationValues.RemoveAt(index);
                _phaseBaselineDeviationFsdValues.RemoveAt(index);
                _frequencyBaselineDeviationValues.RemoveAt(index);
                _frequencyBaselineDeviationFsdValues.RemoveAt(index);
            }
        }

        /// <summary>
        /// Empties the lists without taking the lock, unlike ClearAllValues.
        /// </summary>
        protected override void HandleItemsCleared()
        {
            _phaseValues.Clear();
            _phaseFsdValues.Clear();
            _frequencyValues.Clear();
            _frequencyFsdValues.Clear();
            _phaseBaselineValues.Clear();
            _phaseBaselineFsdValues.Clear();
            _frequencyBaselineValues.Clear();
            _frequencyBaselineFsdValues.Clear();
            _amplitudeBaselineDeviationValues.Clear();
            _amplitudeBaselineDeviationFsdValues.Clear();
            _phaseBaselineDeviationValues.Clear();
            _phaseBaselineDeviationFsdValues.Clear();
            _frequencyBaselineDeviationValues.Clear();
            _frequencyBaselineDeviationFsdValues.Clear();
        }

        /// <summary>
        /// Refreshes only the converted phase and frequency values and their Fsd entries; the
        /// baseline and deviation lists keep their entries for the updated indexes.
        /// </summary>
        protected override void HandleItemUpdated(IEnumerable<int> indexes)
        {
            var phaseDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
            float minFullDisplay = phaseDimension.FullDisplayRange.Min;
            float maxFullDisplay = phaseDimension.FullDisplayRange.Max;
            var frequencyDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
            foreach (int index in indexes)
            {
                ILantariaPhasorDataItem item = m_dataItems.Values[index];
                float phase = phaseDimension.ConvertValue(item.Value.Phase, m_dataEntity.PhaseMeasuredDataRectifier);
                _phaseValues[index] = phase;
                _phaseFsdValues[index] = SeriesHelper.ComputeFsdValue(phase, minFullDisplay, maxFullDisplay);
                _frequencyValues[index] = frequencyDimension.ConvertValue(item.Value.Frequency, null);
                _frequencyFsdValues[index] = frequencyDimension.ComputeFsdValueFromRawValue(item.Value.Frequency);
            }
        }

        /// <summary>
        /// Notifications for other data entities are ignored; otherwise the slow-roll item is
        /// reloaded and the event raised.
        /// </summary>
        protected override void HandleSlowRollItemChanged(IAnalysisParameterItem slowRollItem)
        {
            if (!slowRollItem.ConfigurationNodeId.Equals(m_dataEntity.Id))
            {
                return;
            }
            InitializeSlowRollItem();
            NotifySlowRollDataChanged();
        }

        /// <summary>
        /// Base handling runs first, then the slow-roll item is reloaded and the change is
        /// announced.
        /// </summary>
        protected override void HandleAnalysisParameterSupportChanged()
        {
            base.HandleAnalysisParameterSupportChanged();
            InitializeSlowRollItem();
            NotifySlowRollDataChanged();
        }

        /// <summary>
        /// Base baseline values first, then the phase and frequency baseline lists kept here.
        /// </summary>
        protected override void InitializeBaselineValues()
        {
            base.InitializeBaselineValues();
            InitializePhaseBaselineValues();
            InitializeFrequencyBaselineValues();
        }

        /// <summary>
        /// Frequency deviations use the base overload that takes a dimension; amplitude and phase
        /// deviations come from the vector helper.
        /// </summary>
        protected override void InitializeBaselineDeviationValues()
        {
            InitializeFrequencyBaselineDeviationValues();
            InitializeAmplitudeAndPhaseBaselineDeviationValues();
        }

        #region Helpers

        /// <summary>
        /// The as-cast leaves the field null when the manager returns an item of another type or
        /// none at all.
        /// </summary>
        private void InitializeSlowRollItem()
        {
            Lock.EnterWriteLock();
            try
            {
                _slowRollItem =
                    m_analysisParameterManager.GetSlowRollItem(m_dataEntity) as PhasorAnalysisParameterItem;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The helper replaces both lists through out parameters, so new list objects take the
        /// place of the old ones.
        /// </summary>
        private void InitializePhaseValues()
        {
            Lock.EnterWriteLock();
            try
            {
                var dimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
                VectorSeriesHelper.InitializePhaseValues(m_dataEntity, m_dataItems.Values, dimension, out _phaseValues, out _phaseFsdValues);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Computes one baseline value and its Fsd, then repeats them once per point: a baseline of
        /// 30 with 4 points gives [30, 30, 30, 30]. PointCount sets the length so the lists stay
        /// aligned with the data.
        /// </summary>
        private void InitializePhaseBaselineValues()
        {
            Lock.EnterWriteLock();
            try
            {
                var dimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Phase];
                VectorSeriesHelper.GetPhaseBaselineValues(m_dataEntity, m_baselineItem, dimension, out float phaseBaselineValue,
                                                               out float phaseBaselineFsdValue);
                int count = PointCount;
                _phaseBaselineValues = Enumerable.Repeat(phaseBaselineValue, count).ToList();
                _phaseBaselineFsdValues = Enumerable.Repeat(phaseBaselineFsdValue, count).ToList();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Frequency counterpart of InitializePhaseValues; both frequency lists are replaced
        /// through out parameters.
        /// </summary>
        private void InitializeFrequencyValues()
        {
            Lock.EnterWriteLock();
            try
            {
                FrequencyLineSeriesHelper.InitializeFrequencyValues(m_dataEntity ,m_dataItems.Values, (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency], out _frequencyValues, out _frequencyFsdValues);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same repeat-per-point pattern as InitializePhaseBaselineValues, using the frequency
        /// dimension and helper.
        /// </summary>
        private void InitializeFrequencyBaselineValues()
        {
            Lock.EnterWriteLock();
            try
            {
                var dimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
                FrequencyLineSeriesHelper.GetFrequencyBaselineValues(m_dataEntity, m_baselineItem, dimension, out float frequencyBaselineValue,
                                                               out float frequencyBaselineFsdValue);
                int count = PointCount;
                _frequencyBaselineValues = Enumerable.Repeat(frequencyBaselineValue, count).ToList();
                _frequencyBaselineFsdValues = Enumerable.Repeat(frequencyBaselineFsdValue, count).ToList();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Replaces both frequency deviation lists; unlike the other initializers, it takes no lock
        /// itself.
        /// </summary>
        private void InitializeFrequencyBaselineDeviationValues()
        {
            var dimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Frequency];
            InitializeBaselineDeviationValues(dimension, out _frequencyBaselineDeviationValues, out _frequencyBaselineDeviationFsdValues);
        }

        /// <summary>
        /// Gets amplitude and phase deviations as arrays from the helper, which reads the series,
        /// and copies them into fresh lists; no lock is taken here.
        /// </summary>
        private void InitializeAmplitudeAndPhaseBaselineDeviationValues()
        {
            VectorSeriesHelper.GetBaselineDeviationValues(this, out float[] amplitudeDeviationsValues, out float[] phaseDeviationsValues);
            _amplitudeBaselineDeviationValues = new List<float>(amplitudeDeviationsValues);
            _phaseBaselineDeviationValues = new List<float>(phaseDeviationsValues);
            VectorSeriesHelper.GetBaselineDeviationFsdValues(this, out float[] amplitudeDeviationsFsdValues, out float[] phaseDeviationsFsdValues);
            _amplitudeBaselineDeviationFsdValues = new List<float>(amplitudeDeviationsFsdValues);
            _phaseBaselineDeviationFsdValues = new List<float>(phaseDeviationsFsdValues);
        }

        /// <summary>
        /// Phase lookups pass the phase dimension to the angle helper, while amplitude and
        /// frequency lookups use the plain index helper.
        /// </summary>
        private bool GetPhaseValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetAngleFromIndex(index, _phaseValues, out value, phaseDimension);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetPhaseFsdValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetAngleFromIndex(index, _phaseFsdValues, out value, phaseDimension);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetPhaseBaselineValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineValues, out value, phaseDimension);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetPhaseBaselineFsdValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineFsdValues, out value, phaseDimension);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetPhaseBaselineDeviationValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineDeviationValues, out value, phaseDimension);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetPhaseBaselineDeviationFsdValue(double index, out float value, ISeriesDimensionFloat phaseDimension)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetAngleFromIndex(index, _phaseBaselineDeviationFsdValues, out value, phaseDimension);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Amplitude deviations are read through the plain index helper, with no dimension
        /// involved.
        /// </summary>
        private bool GetAmplitudeBaselineDeviationValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _amplitudeBaselineDeviationValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetAmplitudeBaselineDeviationFsdValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _amplitudeBaselineDeviationFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Both lists are copied to arrays under the read lock, and the helper matches phase and
        /// amplitude together using the phase unit.
        /// </summary>
        private IndexMode GetIndexFromPhaseAndAmplitude(float phase, float amplitude, ISeriesDimensionFloat phaseSeriesDimension, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetIndexFromPhaseAndAmplitude(phase, amplitude, _phaseValues.ToArray(), m_amplitudeValues.ToArray(),
                                                                  phaseSeriesDimension.Unit, out index);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Frequency value at an index through the plain helper, under the read lock.
        /// </summary>
        private bool GetFrequencyValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _frequencyValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyFsdValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _frequencyFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyBaselineValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _frequencyBaselineValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyBaselineFsdValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _frequencyBaselineFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
        
        private bool GetFrequencyBaselineDeviationValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _frequencyBaselineDeviationValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private bool GetFrequencyBaselineDeviationFsdValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _frequencyBaselineDeviationFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Searches the frequency array, copied under the read lock, for the cursor frequency; the
        /// final flag is passed as false.
        /// </summary>
        private IndexMode GetIndexFromFrequency(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetIndexFromArray(value, _frequencyValues.ToArray(), out index, false);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void NotifySlowRollDataChanged()
        {
            // Null-conditional invoke, so nothing happens when no handler is attached.
            SlowRollDataChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Helpers

        #endregion Private members
    }

    #endregion PhasorSeries
}
