using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public abstract class WaveformBaseSeries<TDe, TI> : DynamicDataSeries<TDe, TI, WaveformAnalysisParameterItem>, IWaveformSeries
        where TDe : class, IWaveformDataEntity
        where TI : class, ILantariaWaveformDataItem
    {
        private const int SERIE_LOAD = 0;

        protected WaveformBaseSeries(TDe dataEntity,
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
        }

        public abstract WaveformSeriesConfiguration WaveformSeriesConfiguration { get; }

        public override double SeriesLoad { get { return SERIE_LOAD; } }

        public override double SeriesOverhead { get { return DataEntity.PointCount / 1000.0 + 10; } }

        public override DataType DataType { get { return DataType.Waveform; } }

        public override LantariaQuality GlobalQuality
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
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
                    return GetPointCount(DataItem);
                }
            }
        }

        public int Samples
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    return GetPointCount(DataItem);
                }
            }
        }

        public PhysicalValue Bandwidth
        {
            get
            {
                using (new EnterReadLockSlimSafe(Lock))
                {
                    return DataItem == null || DataItem.SamplingSettings == null ? null : DataItem.SamplingSettings.BandwidthPhysicalValue;
                }
            }
        }

        public virtual IEnumerable<int> GetKeyphasorIndexes(ChartSeriesBaselineMode baselineMode)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (DataItem == null || DataItem.SamplingSettings == null)
                    return new int[0];

                return SeriesKeyPhasorIndexCalculatorExtensions.CalculateKeyPhasorIndexes(DataItem.SamplingSettings, DataItem.IsSpeedAvailable, DataItem.Speed,
                                                                                          DataItem.SynchronizationIndex, GetPointCount(DataItem));
            }
        }

        public virtual float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset)
        {
            synchronizationIndexOffset = 0;
            using (new EnterReadLockSlimSafe(Lock))
            {
                var pointCount = GetPointCount(DataItem);
                if (DataItem == null || DataItem.SynchronizationIndex < 0 || DataItem.SynchronizationIndex >= pointCount)
                    return 0;

                float[] values;
                if (seriesDimensionType.Equals(SeriesDimensionType.Duration))
                    values = WaveformSeriesHelper.GetDurationValues(DataItem, unit);
                else if (seriesDimensionType.Equals(SeriesDimensionType.Revolutions))
                    values = WaveformSeriesHelper.GetRevolutionValues(DataItem);
                else
                    return 0;

                if (values == null || values.Length <= DataItem.SynchronizationIndex || float.IsNaN(values[DataItem.SynchronizationIndex]))
                    return 0;

                synchronizationIndexOffset = DataItem.SynchronizationIndex;
                return values[DataItem.SynchronizationIndex];
            }
        }

        public T GetStepSize<T>(ISeriesDimension dimension)
        {
            if (DataItem == null || IsDimensionSupported(dimension.DimensionType) == false) return (T)(object)float.NaN;
            ISeries1IndexSeriesDimensionExtractor extractor;

            if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
            {
                var fixedStepExtractor = extractor as IFixedStepSeriesSeriesDimensionExtractor;
                if (fixedStepExtractor != null) return fixedStepExtractor.GetStepSize<T>();
            }
            throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
        }

        public bool TryGetAreValuesIncreasing(ISeriesDimension dimension, out bool areValuesIncreasing)
        {
            areValuesIncreasing = true;
            if (DataItem == null) return false;
            ISeries1IndexSeriesDimensionExtractor extractor;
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

        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (GetPointCount(DataItem) == 0 || IsDimensionSupported(dimension.DimensionType) == false)
                {
                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }
                ISeries1IndexSeriesDimensionExtractor extractor;

                if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out extractor))
                    return extractor.GetValueRange(out minValue, out maxValue);

                throw new NotSupportedException(string.Format("Dimension [{0}] was requested but it is not supported.", dimension.DimensionType.Name));
            }
        }

        public override int GetQualityCount(LantariaQuality quality)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                return DataItem == null || !DataItem.Quality.Equals(quality) ? 0 : 1;
            }
        }

        public override IEnumerable<string> GetQualityErrors()
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                return DataItem == null ? new[] { LantariaQuality.Bad.ToLocalizedString() } : DataItem.QualityErrors;
            }
        }

        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (GetPointCount(DataItem) == 0 || IsDimensionSupported(dimension.DimensionType) == false)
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
                if (GetPointCount(DataItem) == 0 || IsDimensionSupported(dimension.DimensionType) == false)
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
            if (m_SeriesDimensionExtractors.TryGetValue(SeriesDimensionType.Amplitude, out extractor))
                return extractor.GetValue(index, out amplitudeValue);

            throw new NotSupportedException("Amplitude extractor was not found for series");
        }

        public override LantariaQuality GetQuality(double index)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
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
                if (DataItem == null || IsDimensionSupported(cursorDataPointValues.ReferenceDimension.DimensionType) == false)
                {
                    index = double.NaN;
                    return IndexMode.OutOfRange;
                }

                ISeries1IndexSeriesDimensionExtractor extractor;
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

        protected override void InitializeSeriesDimensions()
        {
        }

        protected override int GetPointCount(TI item)
        {
            return item == null ? 0 : item.PointCount;
        }

        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension == null) throw new ArgumentNullException("seriesDimension");
            ISeries1IndexSeriesDimensionExtractor extractor;
            if (m_SeriesDimensionExtractors.TryGetValue(seriesDimension.DimensionType, out extractor))
            {
                extractor.ForceRecalculateValues();
            }
            else
            {
                throw new NotSupportedException($"Dimension [{seriesDimension.DimensionType.Name}] was requested but it is not supported.");
            }
        }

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
                return false;
            }
        }
    }
}
