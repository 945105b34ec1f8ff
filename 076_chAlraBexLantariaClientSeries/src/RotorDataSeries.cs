/*
 * Presents the single rotor data item of a series, one value per pole, to charts and cursors
 * through the generic series interfaces. Most queries take the read lock on Lock. They fall back
 * to NaN, zero, an empty array, false or OutOfRange when there is no DataItem or the dimension is
 * unsupported. Otherwise they hand the work to the extractor registered for that dimension in
 * m_SeriesDimensionExtractors. InitializeSeriesDimensions registers one amplitude extractor, so a
 * dimension that passes IsDimensionSupported but has no registered extractor ends in
 * NotSupportedException. The configuration object is built once in the constructor through the
 * overridable CreateSeriesConfiguration, and the clear and baseline hooks keep no state of their
 * own.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Subclasses must supply GetWaveformXOffset and GetStepValueRanges; the generic arguments fix
    /// the entity, item and analysis parameter types used by the dynamic-series base.
    /// </summary>
    public abstract class RotorDataSeries : DynamicDataSeries<IRotorDataEntity, ILantariaRotorDataItem, WaveformAnalysisParameterItem>, IRotorDataSeries
    {
        /// <summary>
        /// Rotor series report a load of 0, so their cost shows up only through SeriesOverhead.
        /// </summary>
        private const int SERIE_LOAD = 0;
        /// <summary>
        /// Set once in the constructor and returned by both configuration properties, so the typed
        /// view and the interface view are the same object.
        /// </summary>
        private readonly WaveformSeriesConfiguration m_seriesConfiguration;

        protected RotorDataSeries(IRotorDataEntity dataEntity,
                                  IDataEntitySeriesDataIdentifier seriesDataEntityDataIdentifier,
                                  ISeriesDataProvider dataProvider,
                                  ISeriesDataItemCollection dataItemsCollection,
                                  IAnalysisParameterManager analysisParameterManager,
                                  StateItemCollection machineUnitStateItemCollection,
                                  DataSettingMode dataSettingMode,
                                  DateTime? specificValueTimestamp = null)
            : base(dataEntity, seriesDataEntityDataIdentifier, dataProvider, dataItemsCollection, analysisParameterManager, machineUnitStateItemCollection,
                   dataSettingMode, specificValueTimestamp)
        {
            // CreateSeriesConfiguration is virtual and runs here, after the base constructor but
            // before any subclass constructor body, so an override must not rely on fields a
            // subclass sets in its own constructor.
            m_seriesConfiguration = CreateSeriesConfiguration(dataEntity);
        }

        public WaveformSeriesConfiguration WaveformSeriesConfiguration { get { return m_seriesConfiguration; } }

        public override ISeriesConfiguration SeriesConfiguration { get { return m_seriesConfiguration; } }

        /// <summary>
        /// Implemented by subclasses; besides the returned x offset for the dimension and unit, it
        /// reports a synchronization index offset through the out parameter.
        /// </summary>
        public abstract float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset);

        public override double SeriesLoad { get { return SERIE_LOAD; } }

        /// <summary>
        /// Overhead grows with the pole count of the entity: 12 poles give 12 + 10 = 22.
        /// </summary>
        public override double SeriesOverhead { get { return DataEntity.PoleCount + 10; } }

        #region HI Stuff
        public override DataType DataType { get { return DataType.Rotor; } }

        public override LantariaQuality GlobalQuality
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // With no data item the whole series is reported Bad; otherwise the single
                    // item's quality stands for the series.
                    return DataItem == null ? LantariaQuality.Bad : DataItem.Quality;
                }
            }
        }

        public override TimeRange TimeRange
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // A rotor item has one timestamp, so the range has zero width, with begin and
                    // end both equal to DataItem.TimeStamp; null means there is no item to show.
                    return DataItem == null ? null : new TimeRange(DataItem.TimeStamp, DataItem.TimeStamp);
                }
            }
        }

        public override int PointCount
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // One point per pole: an item with 8 pole values gives 8, and a missing item
                    // or pole array gives 0.
                    return DataItem == null || DataItem.PoleValues == null ? 0 : DataItem.PoleValues.Length;
                }
            }
        }

        #endregion

        #region ExecuteToTake001.Dynamic&Waveform

        public int Samples
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // Same count as PointCount; both read PoleValues.Length under the read lock.
                    return DataItem == null || DataItem.PoleValues == null ? 0 : DataItem.PoleValues.Length;
                }
            }
        }

        public PhysicalValue Bandwidth
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    // Null when either the item or its sampling settings are missing, so callers
                    // must handle a null bandwidth.
                    return DataItem == null || DataItem.SamplingSettings == null ? null : DataItem.SamplingSettings.BandwidthPhysicalValue;
                }
            }
        }

        public IEnumerable<int> GetKeyphasorIndexes(ChartSeriesBaselineMode baselineMode)
        {
            // Rotor data yields no keyphasor positions here, so every baseline mode gets an empty
            // sequence.
            return new int[0];
        }

        #endregion

        #region ExecuteToTake001.IStepSeries

        public T GetStepSize<T>(ISeriesDimension dimension)
        {
            // The fallback boxes float.NaN and casts it to T, so this path returns a value only
            // when T is float; any other T gets an InvalidCastException.
            if (DataItem == null || IsDimensionSupported(dimension.DimensionType) == false) return (T)(object)float.NaN;
            ISeries1IndexSeriesDimensionExtractor extractor;

            // A step size comes only from extractors that also implement the fixed-step interface;
            // a supported dimension whose extractor lacks it falls through to the exception below,
            // as does one with no extractor.
            if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
            {
                var fixedStepExtractor = extractor as IFixedStepSeriesSeriesDimensionExtractor;
                if (fixedStepExtractor != null) return fixedStepExtractor.GetStepSize<T>();
            }
            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public abstract StepValueRange<T>[] GetStepValueRanges<T>(ISeriesDimension dimension);

        #endregion

        public bool TryGetAreValuesIncreasing(ISeriesDimension dimension, out bool areValuesIncreasing)
        {
            // The out value defaults to true so it is set on every return; only a true result
            // means it was actually computed.
            areValuesIncreasing = true;
            if (DataItem == null) return false;
            ISeries1IndexSeriesDimensionExtractor extractor;
            // Only a fixed-step extractor can answer; any other extractor, or none, leaves the
            // default in place and returns false.
            if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
            {
                var fixedStepExtractor = extractor as IFixedStepSeriesSeriesDimensionExtractor;
                if (fixedStepExtractor != null)
                {
                    areValuesIncreasing = fixedStepExtractor.AreValuesIncreasing();
                    return true;
                }
            }

            return false;
        }

        #region ExecuteToTake001.SimpleSeries and StaticSeries

        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // As in PointCount, a data item with a null pole array counts as empty and
                // returns false.
                if (DataItem == null || DataItem.PoleValues == null || DataItem.PoleValues.Length == 0 || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }
                ISeries1IndexSeriesDimensionExtractor extractor;

                // The extractor computes the range from its own values, and its bool is passed
                // back unchanged, so this can still return false.
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetValueRange(out minValue, out maxValue);

                // Reached only when the dimension passes IsDimensionSupported yet has no
                // registered extractor.
                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
            }
        }


        public override int GetQualityCount(LantariaQuality quality)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // A rotor series holds one item, so the count is 1 when its quality equals the
                // requested one and 0 otherwise, including when there is no item.
                return DataItem == null || !DataItem.Quality.Equals(quality) ? 0 : 1;
            }
        }

        public override IEnumerable<string> GetQualityErrors()
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // Without an item the series-level answer is a single localized Bad entry, whereas
                // the per-index overload returns an empty array.
                return DataItem == null ? new[] { LantariaQuality.Bad.ToLocalizedString() } : DataItem.QualityErrors;
            }

        }


        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // Same guard as GetValueRange, but the outs are NaN rather than default(T), since
                // these values are float.
                if (DataItem == null || DataItem.PoleValues == null || DataItem.PoleValues.Length == 0 || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }
                ISeries1IndexSeriesDimensionExtractor extractor;

                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetValueRangeFsd(out minValue, out maxValue);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
            }
        }

        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (DataItem == null || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    value = (T)(object)float.NaN;
                    return false;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
                // The double index goes unchanged to the extractor, which decides how to resolve
                // it to a pole value.
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetValue(index, out value);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              dimension.DimensionType.Name));
            }
        }

        public override bool GetValue<T>(double index, ISeriesDimension dimension, int beginIndex, int endIndex, out T value)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // The window check runs before the dimension check; a window rejected by
                // ValidateIndexLimits gives NaN and false without consulting any extractor.
                if (DataItem == null || ValidateIndexLimits(beginIndex, endIndex) == false || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    value = (T)(object)float.NaN;
                    return false;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetValue(index, beginIndex, endIndex, out value);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              dimension.DimensionType.Name));
            }
        }

        public override bool GetFsdValue(double index, ISeriesDimension dimension, int beginIndex, int endIndex, out float fsdValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // Same guard as the windowed GetValue, so value and Fsd lookups fail on the same
                // inputs.
                if (DataItem == null || ValidateIndexLimits(beginIndex, endIndex) == false || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    fsdValue = float.NaN;
                    return false;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetFsdValue(index, beginIndex, endIndex, out fsdValue);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              dimension.DimensionType.Name));
            }
        }

        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // This guard also treats a null pole array as empty and returns a zero-length
                // array before any extractor is asked.
                if (DataItem == null || DataItem.PoleValues == null || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    return new T[0];
                }
                ISeries1IndexSeriesDimensionExtractor extractor;
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetValues<T>();

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              dimension.DimensionType.Name));
            }
        }

        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (DataItem == null || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    fsdValue = float.NaN;
                    return false;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetFsdValue(index, out fsdValue);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              dimension.DimensionType.Name));
            }
        }

        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (DataItem == null || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    return new float[0];
                }
                ISeries1IndexSeriesDimensionExtractor extractor;
                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetFsdValues();

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              dimension.DimensionType.Name));
            }
        }

        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            ISeries1IndexSeriesDimensionExtractor extractor;
            // The amplitude extractor is looked up directly by dimension type instead of through a
            // caller-supplied dimension.
            if (m_SeriesDimensionExtractors.TryGetValue(SeriesDimensionType.Amplitude, out extractor))
                return extractor.GetValue(index, out amplitudeValue);

            throw new NotSupportedException("Amplitude extractor was found for series");
        }

        public override LantariaQuality GetQuality(double index)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // The index is not used: the single item's quality applies to every position.
                return DataItem == null ? LantariaQuality.Bad : DataItem.Quality;
            }
        }

        public override IEnumerable<string> GetQualityErrors(double index)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                return DataItem == null ? new string[0] : DataItem.QualityErrors;
            }
        }

        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // An absent item or unsupported reference dimension is reported as OutOfRange with
                // a NaN index, so callers can test the mode first.
                if (DataItem == null || IsDimensionSupported(cursorDataPointValues.ReferenceDimension.DimensionType) == false)
                {
                    index = double.NaN;
                    return IndexMode.OutOfRange;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
                // The cursor value is passed as object, so the extractor must interpret the
                // reference dimension's value type itself.
                if (m_SeriesDimensionExtractors.TryGetValue(cursorDataPointValues.ReferenceDimension.DimensionType, out extractor))
                    return extractor.GetIndex<object>(cursorDataPointValues.CursorValueForReferenceDimension, out index);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              cursorDataPointValues.ReferenceDimension.DimensionType.Name));
            }
        }

        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, int beginIndex, int endIndex, out double index)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                // The window is validated before the dimension, in the same order as the windowed
                // GetValue.
                if (DataItem == null || ValidateIndexLimits(beginIndex, endIndex) == false || IsDimensionSupported(cursorDataPointValues.ReferenceDimension.DimensionType) == false)
                {
                    index = double.NaN;
                    return IndexMode.OutOfRange;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
                if (m_SeriesDimensionExtractors.TryGetValue(cursorDataPointValues.ReferenceDimension.DimensionType, out extractor))
                    return extractor.GetIndex<object>(cursorDataPointValues.CursorValueForReferenceDimension, beginIndex, endIndex, out index);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.",
                                                              cursorDataPointValues.ReferenceDimension.DimensionType.Name));
            }
        }

        #endregion

        protected override void InitializeSeriesDimensions()
        {
            // Registers the amplitude extractor, built from this series and the data entity;
            // TryGetAmplitude depends on this registration.
            var dataAmplitudeExtractor = new RotorDataAmplitudeSeriesDimensionExtractor(this, DataEntity);
            AddSeriesDimensionExtractor(dataAmplitudeExtractor);
        }

        protected override int GetPointCount(ILantariaRotorDataItem item)
        {
            // A null item or a null pole array both count as zero points, matching PointCount.
            return item?.PoleValues == null ? 0 : item.PoleValues.Length;
        }

        protected virtual WaveformSeriesConfiguration CreateSeriesConfiguration(IRotorDataEntity dataEntity)
        {
            // Override to supply a different configuration; see the constructor for when this call
            // happens.
            return new RotorSeriesConfiguration(dataEntity);
        }

        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            // Null is rejected before the dimension type is read.
            if (seriesDimension == null) throw new ArgumentNullException("seriesDimension");
            ISeries1IndexSeriesDimensionExtractor extractor;
            if (m_SeriesDimensionExtractors.TryGetValue(seriesDimension.DimensionType, out extractor))
            {
                // A change to a float dimension invalidates the values its extractor produced, so
                // the extractor is told to recalculate them.
                extractor.ForceRecalculateValues();
            }
            else
            {
                throw new NotSupportedException($"Dimension [{seriesDimension.DimensionType.Name}] was requested but it is not supported.");
            }
        }

        /// <summary>
        /// The series keeps no value arrays of its own, since values are read from DataItem through
        /// the extractors, so there is nothing to clear.
        /// </summary>
        protected override void ClearAllValues()
        {

        }

        protected override void InitializeBaselineValues()
        {

        }

        protected override Boolean IsBaselineAndMeasuredDataOfSameSize()
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                //No Baseline for rotor series
                return false;
            }
        }
    }
}
