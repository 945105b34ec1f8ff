/*
 * Presents one spectrum, picked by a fixed second index, out of a two-index waterfall/cascade
 * series as a single-index spectrum series. Series-wide properties, ranges and quality counts are
 * forwarded unchanged. Per-point reads, amplitude, time and decibel values pass the stored series
 * index as the second index. The spectrum data item is shared with the wrapped series: reading and
 * writing DataItem both act on that series, and Lines, WindowTypeInfo and the resolution are all
 * derived from it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series.Series.Adapter
{
    public class WaterfallCascadeToSpectrumSeriesAdapter : Series1IndexBase, ISpectrumSeries
    {
        #region Private Fields
        /// <summary>
        /// Second index into the wrapped series, fixed at construction; it selects which spectrum
        /// of the waterfall this adapter shows.
        /// </summary>
        private readonly int _seriesIndex;
        #endregion

        #region Protected Properties
        /// <summary>
        /// The wrapped series. Only this class or a derived one can replace it, and all data is
        /// read from it.
        /// </summary>
        public WaterfallCascadeSeries InternalWaterfallSeries { get; protected set; }
        #endregion

        #region Public Properties
        public override double SeriesLoad => InternalWaterfallSeries.SeriesLoad;

        public override double SeriesOverhead => InternalWaterfallSeries.SeriesOverhead;

        public override DataCategory Category => InternalWaterfallSeries.Category;

        public override string Name => InternalWaterfallSeries.Name;

        public override DataType DataType => InternalWaterfallSeries.DataType;

        public override SeriesDimensionType BaseDimensionType => InternalWaterfallSeries.BaseDimensionType;

        /// <summary>
        /// The setter always throws NotSupportedException; identifier changes go through
        /// UpdateDataIdentifier to the wrapped series.
        /// </summary>
        public override ISeriesDataIdentifier DataIdentifier { get => InternalWaterfallSeries.DataIdentifier; protected set => throw new NotSupportedException(); }

        public override bool HasData => InternalWaterfallSeries.HasData;

        /// <summary>
        /// Always false here, whatever the wrapped series reports.
        /// </summary>
        public override bool DataFiltered => false;

        public override LantariaQuality GlobalQuality => InternalWaterfallSeries.GlobalQuality;

        public override TimeRange TimeRange => InternalWaterfallSeries.TimeRange;

        public override MachineTrain MachineTrain => InternalWaterfallSeries.MachineTrain;

        public override Machine Machine => InternalWaterfallSeries.Machine;

        public override ISeriesConfiguration SeriesConfiguration => InternalWaterfallSeries.SeriesConfiguration;

        /// <summary>
        /// Counts only the points of the selected spectrum, not of the whole waterfall.
        /// </summary>
        public override int PointCount => InternalWaterfallSeries.GetPointCountAtIndex2(_seriesIndex);

        /// <summary>
        /// Time of the selected spectrum as reported by the wrapped series.
        /// </summary>
        public DateTime? Timestamp => InternalWaterfallSeries.GetTime(_seriesIndex);

        public bool IsFrequencyDimensionAvailable => InternalWaterfallSeries.IsFrequencyDimensionAvailable;

        public bool IsOrderDimensionAvailable => InternalWaterfallSeries.IsOrderDimensionAvailable;

        public bool IsFullSpectrum => InternalWaterfallSeries.IsFullSpectrum;

        /// <summary>
        /// Returns false rather than throwing when either the wrapped series or its data item is
        /// null; otherwise the data item's speed flag decides.
        /// </summary>
        public bool HasRotationSpeed()
        {
            return InternalWaterfallSeries?.DataItem != null && InternalWaterfallSeries.DataItem.IsSpeedAvailable;
        }

        /// <summary>
        /// The setter replaces the data item on the wrapped series itself, so Lines, WindowTypeInfo
        /// and GetResolution all switch to the new item.
        /// </summary>
        public ILantariaSpectrumDataItem DataItem
        {
            get => InternalWaterfallSeries.DataItem;
            set => InternalWaterfallSeries.DataItem = value;
        }

        /// <summary>
        /// Lines and WindowTypeInfo read DataItem.Configuration directly, so DataItem must be set
        /// before either is read.
        /// </summary>
        public int Lines => DataItem.Configuration.LineCount;

        public string WindowTypeInfo => DataItem.Configuration.WindowTypeInfo;

        public DataSettingMode DataSettingMode { get; set; }
        #endregion

        #region Constructors

        public WaterfallCascadeToSpectrumSeriesAdapter(WaterfallCascadeSeries internalWaterfallSeries,
            int seriesIndex)
        {
            InternalWaterfallSeries = internalWaterfallSeries;
            _seriesIndex = seriesIndex;

            // Defaults to SpecificValue; callers may change it afterwards.
            DataSettingMode = DataSettingMode.SpecificValue;
        }
        #endregion

        #region ISeries Methods
        /// <summary>
        /// Returns the wrapped series' dimension objects; these are the instances the value methods
        /// below expect.
        /// </summary>
        public override ISeriesDimension this[SeriesDimensionType dimensionType] => InternalWaterfallSeries[dimensionType];

        /// <summary>
        /// Ranges span the entire waterfall, not only the selected spectrum.
        /// </summary>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue) => InternalWaterfallSeries.GetValueRange(dimension, out minValue, out maxValue);

        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue) => InternalWaterfallSeries.GetValueRangeFsd(dimension, out minValue, out maxValue);

        public override int GetQualityCount(LantariaQuality quality) => InternalWaterfallSeries.GetQualityCount(quality);

        public override IEnumerable<string> GetQualityErrors() => InternalWaterfallSeries.GetQualityErrors();

        /// <summary>
        /// True only when other is also this adapter type (a null other fails the type test), its
        /// wrapped series equals this one's, and it uses the same series index.
        /// </summary>
        public bool Equals(IDataSeries other)
        {
            if (!(other is WaterfallCascadeToSpectrumSeriesAdapter waterfallCascadeToSpectrumSeriesAdapter))
                return false;

            return waterfallCascadeToSpectrumSeriesAdapter.InternalWaterfallSeries.Equals(InternalWaterfallSeries) 
                   && waterfallCascadeToSpectrumSeriesAdapter._seriesIndex == _seriesIndex;
        }

        /// <summary>
        /// Changes the identifier on the wrapped series, which is shared with anything else reading
        /// it.
        /// </summary>
        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier) => InternalWaterfallSeries.UpdateDataIdentifier(seriesDataIdentifier);

        /// <summary>
        /// Left empty: nothing in this adapter is cached, so dimension setting changes need no
        /// handling here.
        /// </summary>
        public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat seriesDimension)
        {
            // nothing
        }

        public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat seriesDimension)
        {
            // nothing
        }

        public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat seriesDimension)
        {
            // nothing
        }

        public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat seriesDimension)
        {
            // nothing
        }

        public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat seriesDimension)
        {
            // nothing
        }
        #endregion

        #region Series1IndexBase Methods
        public override float[] GetFsdValues(ISeriesDimension dimension) => InternalWaterfallSeries.GetFsdValuesAtIndex2(_seriesIndex, dimension);

        /// <summary>
        /// Amplitude is computed entirely by the wrapped series, at the caller's index within the
        /// selected spectrum.
        /// </summary>
        public override bool TryGetAmplitude(int index, out float amplitudeValue) => InternalWaterfallSeries.TryGetAmplitude(index, _seriesIndex, out amplitudeValue);

        public override LantariaQuality GetQuality(double index) => InternalWaterfallSeries.GetQuality(index, _seriesIndex);

        public override IEnumerable<string> GetQualityErrors(double index) => InternalWaterfallSeries.GetQualityErrors(index, _seriesIndex);

        /// <summary>
        /// Builds a Time cursor value from the selected spectrum's time and lets the wrapped series
        /// resolve both cursors. Only the point index and the resulting mode are kept.
        /// </summary>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            var time = InternalWaterfallSeries.GetTime(_seriesIndex);

            var cursorDataPointValuesToGet = new CursorDataPointValues(InternalWaterfallSeries[SeriesDimensionType.Time], time);

            InternalWaterfallSeries.GetIndexes(cursorDataPointValues, cursorDataPointValuesToGet, out IndexMode indexMode, out _, out index, out _);

            return indexMode;
        }

        /// <summary>
        /// The cast makes the call use the Series2IndexesBase two-index GetValue, with the series
        /// index as the second index.
        /// </summary>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value) => ((Series2IndexesBase)InternalWaterfallSeries).GetValue(index, _seriesIndex, dimension, out value);

        /// <summary>
        /// Returns the whole value array of the selected spectrum only.
        /// </summary>
        public override T[] GetValues<T>(ISeriesDimension dimension) => InternalWaterfallSeries.GetValuesAtIndex2<T>(_seriesIndex, dimension);

        public override bool IsDimensionSupported(SeriesDimensionType dimensionType) => InternalWaterfallSeries.IsDimensionSupported(dimensionType);

        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue) => InternalWaterfallSeries.GetFsdValue(index, _seriesIndex, dimension, out fsdValue);
        #endregion

        #region ISpectrumSeries Methods
        /// <summary>
        /// Rotation speed of the selected spectrum, converted to the requested unit by the wrapped
        /// series.
        /// </summary>
        public float GetRotationSpeed(Unit unit) => InternalWaterfallSeries.GetRotationSpeed(_seriesIndex, unit);

        /// <summary>
        /// Derived from the current data item and the sampling mode, so it changes whenever
        /// DataItem is replaced.
        /// </summary>
        public PhysicalValue GetResolution(SamplingMode samplingMode) => SpectrumSeriesHelper.GetResolution(DataItem, samplingMode);
        #endregion

        #region Series1IndexBase Decibel Methods
        /// <summary>
        /// The decibel reads follow the same pattern as the plain reads: the caller's index
        /// together with the fixed series index.
        /// </summary>
        public override bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue) => InternalWaterfallSeries.GetDecibelValue(index, _seriesIndex, dimension, out decibelValue);

        public override T[] GetDecibelValues<T>(ISeriesDimension dimension) => InternalWaterfallSeries.GetDecibelValuesAtIndex2<T>(_seriesIndex, dimension);

        public override bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue) => InternalWaterfallSeries.GetDecibelFsdValue(index, _seriesIndex, dimension, out decibelFsdValue);

        public override float[] GetDecibelFsdValues(ISeriesDimension dimension) => InternalWaterfallSeries.GetDecibelFsdValuesAtIndex2(_seriesIndex, dimension);
        #endregion

        #region Series1IndexBase protected Methods  
        /// <summary>
        /// Time of one point, read through the same Series2IndexesBase GetValue at (index, series
        /// index) on the Time dimension.
        /// </summary>
        protected override bool TryGetTime(double index, out DateTime dateTime) => ((Series2IndexesBase)InternalWaterfallSeries).GetValue(index, _seriesIndex, InternalWaterfallSeries[SeriesDimensionType.Time], out dateTime);
        #endregion
    }
}
