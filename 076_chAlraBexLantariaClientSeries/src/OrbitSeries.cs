using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class OrbitSeries : DynamicDataSeries<IOrbitDataEntity, ILantariaOrbitDataItem, OrbitAnalysisParameterItem>, IOrbitSeries
    {
        private const int SERIE_LOAD = 0;

        private OrbitSeriesConfiguration m_orbitSeriesConfiguration;

        public OrbitSeries(IOrbitDataEntity dataEntity,
                           IDataEntitySeriesDataIdentifier identifier,
                           ISeriesDataProvider dataProvider,
                           ISeriesDataItemCollection dataItemCollection,
                           IAnalysisParameterManager analysisParameterManager,
                           StateItemCollection machineUnitStateItemCollection,
                           DataSettingMode dataSettingMode,
                           DateTime? specificValueTimestamp = null)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
        {
            m_orbitSeriesConfiguration = new OrbitSeriesConfiguration(dataEntity);
        }

        public override SeriesDimensionType BaseDimensionType
        {
            get { return SeriesDimensionType.Points; }
        }

        public override ISeriesConfiguration SeriesConfiguration
        {
            get { return OrbitSeriesConfiguration; }
        }

        public OrbitSeriesConfiguration OrbitSeriesConfiguration
        {
            get { return m_orbitSeriesConfiguration ?? (m_orbitSeriesConfiguration = new OrbitSeriesConfiguration(DataEntity)); }
        }

        public override double SeriesLoad { get { return SERIE_LOAD; } }

        public override double SeriesOverhead { get { return DataEntity.PointCount * 2 / 1000.0 + 10; } }

        public override DataType DataType { get { return DataType.Orbit; } }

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

        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            using (new EnterReadLockSlimSafe(Lock))
            {
                if (!GetValue<float>(index, this[SeriesDimensionType.X], out float x) || !GetValue<float>(index, this[SeriesDimensionType.Y], out float y))
                {
                    amplitudeValue = float.NaN;
                    return false;
                }

                LantariaMath.ConvertCartesianToPolarCoordinates(x, y, out double amplitude, out double angle);
                amplitudeValue = (float)amplitude;
                return true;
            }
        }

        protected override void InitializeSeriesDimensions()
        {
            base.InitializeSeriesDimensions();

            AddSeriesDimensionExtractor(new OrbitXSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new OrbitYSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new OrbitWaveformXSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new OrbitWaveformYSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new OrbitPointsSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new OrbitDurationSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new OrbitRevolutionsSeriesDimensionExtractor(this, DataEntity));
        }

        protected override int GetPointCount(ILantariaOrbitDataItem item)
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

        private abstract class OrbitSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor
        {
            protected OrbitSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
                : base(series, dataEntity)
            {
            }

            protected abstract SeriesDimensionType DimensionType { get; }

            protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
            {
                var orbitDataEntity = (IOrbitDataEntity)dataEntity;
                if (DimensionType.Equals(SeriesDimensionType.Points))
                    return new SeriesDimensionFloat(SeriesDimensionType.Points, series, SystemUnitsProvider.PhysicalQuantities.Generic, SystemUnitsProvider.PhysicalQuantities.Generic.DefaultUnit, null);
                if (DimensionType.Equals(SeriesDimensionType.Duration) || DimensionType.Equals(SeriesDimensionType.Revolutions))
                {
                    var quantity = orbitDataEntity.GetTimePhysicalQuantity(DimensionType.Equals(SeriesDimensionType.Duration) ? SamplingMode.FixedFrequency : SamplingMode.OrderTracked);
                    return new SeriesDimensionFloat(DimensionType, series, quantity, quantity.DefaultUnit, null);
                }

                OrbitSeriesHelper.GetMinMaxFullDisplayValues(orbitDataEntity, out float minXValue, out float maxXValue, out float minYValue, out float maxYValue);
                var range = DimensionType.Equals(SeriesDimensionType.X) || DimensionType.Equals(SeriesDimensionType.WaveformX) ? new FloatRange(minXValue, maxXValue) : new FloatRange(minYValue, maxYValue);
                return new SeriesDimensionFloat(DimensionType, series, orbitDataEntity.PhysicalQuantity, orbitDataEntity.DefaultUnit, range, orbitDataEntity.PreferredRectifier,
                                                orbitDataEntity.PreferredRectifier, orbitDataEntity.MeasuredDataRectifier, null, 1);
            }

            protected override void ExtractAllValues()
            {
                Lock.EnterWriteLock();
                try
                {
                    var dataItem = DataItem as ILantariaOrbitDataItem;
                    var dimension = (SeriesDimensionFloat)SeriesDimension;
                    float[] values = new float[0];
                    float[] fsdValues = null;

                    DecibelValues = null;
                    DecibelFsdValues = null;
                    if (dataItem != null)
                    {
                        if (DimensionType.Equals(SeriesDimensionType.X))
                            OrbitSeriesHelper.GetXValues(dataItem.Configuration, dimension, dataItem.GetCalculatedPoints(), out values, out fsdValues);
                        else if (DimensionType.Equals(SeriesDimensionType.Y))
                            OrbitSeriesHelper.GetYValues(dataItem.Configuration, dimension, dataItem.GetCalculatedPoints(), out values, out fsdValues);
                        else if (DimensionType.Equals(SeriesDimensionType.WaveformX))
                            OrbitSeriesHelper.GetWaveformXValues(dataItem, dimension, out values, out fsdValues);
                        else if (DimensionType.Equals(SeriesDimensionType.WaveformY))
                            OrbitSeriesHelper.GetWaveformYValues(dataItem, dimension, out values, out fsdValues);
                        else if (DimensionType.Equals(SeriesDimensionType.Points))
                            values = Enumerable.Range(0, dataItem.PointCount).Select(i => (float)i).ToArray();
                        else
                        {
                            var samplingMode = DimensionType.Equals(SeriesDimensionType.Duration) ? SamplingMode.FixedFrequency : SamplingMode.OrderTracked;
                            values = dataItem.CanGetTimeValues(samplingMode)
                                ? dataItem.GetTimeValues(samplingMode).Select(v => samplingMode == SamplingMode.FixedFrequency ? dimension.Unit.ConvertFromReference(v) : v).ToArray()
                                : Enumerable.Repeat(float.NaN, dataItem.PointCount).ToArray();
                        }
                    }

                    Values = values;
                    FsdValues = fsdValues;
                }
                finally
                {
                    Lock.ExitWriteLock();
                }
            }
        }

        private sealed class OrbitXSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitXSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.X; } }
        }

        private sealed class OrbitYSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitYSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.Y; } }
        }

        private sealed class OrbitWaveformXSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitWaveformXSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.WaveformX; } }
        }

        private sealed class OrbitWaveformYSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitWaveformYSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.WaveformY; } }
        }

        private sealed class OrbitPointsSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitPointsSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.Points; } }
        }

        private sealed class OrbitDurationSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitDurationSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.Duration; } }
        }

        private sealed class OrbitRevolutionsSeriesDimensionExtractor : OrbitSeriesDimensionExtractor
        {
            public OrbitRevolutionsSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity) { }

            protected override SeriesDimensionType DimensionType { get { return SeriesDimensionType.Revolutions; } }
        }
    }
}
