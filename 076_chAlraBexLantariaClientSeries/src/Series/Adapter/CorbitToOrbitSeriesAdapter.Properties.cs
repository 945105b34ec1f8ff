/*
 * Presents one orbit, picked by a fixed second index, out of a two-index CorbitSeries as a
 * single-index orbit series. The adapter stores no samples of its own. Series-wide properties,
 * ranges and quality counts are passed straight through to the wrapped series. Per-point reads
 * pair the caller's index with the stored orbit index. Amplitude is the one value computed here:
 * the X and Y values at a point are converted to polar form.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series.Series.Adapter
{
    public class CorbitToOrbitSeriesAdapter : Series1IndexBase, IOrbitSeries
    {
        #region Private Fields
        /// <summary>
        /// Second index into CorbitSeries, fixed at construction; every per-point call below passes
        /// it alongside the caller's own index.
        /// </summary>
        private readonly int _orbitIndex;
        #endregion

        #region Properties
        /// <summary>
        /// The wrapped two-index series. All data, dimensions and identifiers come from it, so this
        /// object is only a view onto one of its orbits.
        /// </summary>
        public CorbitSeries CorbitSeries { get; }

        public override double SeriesLoad => CorbitSeries.SeriesLoad;

        public override double SeriesOverhead => CorbitSeries.SeriesOverhead;

        public override DataCategory Category => CorbitSeries.Category;

        public override string Name => CorbitSeries.Name;

        public override DataType DataType => CorbitSeries.DataType;

        public override SeriesDimensionType BaseDimensionType => CorbitSeries.BaseDimensionType;

        /// <summary>
        /// The setter always throws NotSupportedException; the identifier can only be changed
        /// through UpdateDataIdentifier, which forwards to the wrapped series.
        /// </summary>
        public override ISeriesDataIdentifier DataIdentifier { get => CorbitSeries.DataIdentifier; protected set => throw new NotSupportedException(); }

        public override bool HasData => CorbitSeries.HasData;

        /// <summary>
        /// Always false here, whatever the wrapped series reports.
        /// </summary>
        public override bool DataFiltered => false;

        public override LantariaQuality GlobalQuality => CorbitSeries.GlobalQuality;

        public override TimeRange TimeRange => CorbitSeries.TimeRange;

        public override MachineTrain MachineTrain => CorbitSeries.MachineTrain;

        public override Machine Machine => CorbitSeries.Machine;

        public override ISeriesConfiguration SeriesConfiguration => CorbitSeries.SeriesConfiguration;

        public OrbitSeriesConfiguration OrbitSeriesConfiguration => CorbitSeries.OrbitSeriesConfiguration;

        /// <summary>
        /// Unlike the series-wide properties above, this counts only the points stored at the orbit
        /// index.
        /// </summary>
        public override int PointCount => CorbitSeries.GetPointCountAtIndex2(_orbitIndex);

        /// <summary>
        /// Time of the whole orbit, or null when the wrapped series has no time for this orbit
        /// index.
        /// </summary>
        public DateTime? Timestamp
        {
            get
            {
                if (!CorbitSeries.TryGetTime(_orbitIndex, out var time))
                    return null;
               
                return time;
            }
        }
        
        public DataSettingMode DataSettingMode { get; set; }
        #endregion

        #region Constructors
        public CorbitToOrbitSeriesAdapter(CorbitSeries corbitSeries, int orbitIndex)
        {
            CorbitSeries = corbitSeries;
            _orbitIndex = orbitIndex;

            // Defaults to SpecificValue; callers may change it afterwards.
            DataSettingMode = DataSettingMode.SpecificValue;
        }
        #endregion

        #region ISeries Methods
        /// <summary>
        /// Returns the wrapped series' own dimension objects, so the dimension instances passed
        /// back into the value methods are ones CorbitSeries knows.
        /// </summary>
        public override ISeriesDimension this[SeriesDimensionType dimensionType] => CorbitSeries[dimensionType];

        /// <summary>
        /// Ranges cover the entire wrapped series, not only this orbit.
        /// </summary>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue) => CorbitSeries.GetValueRange(dimension, out minValue, out maxValue);

        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue) => CorbitSeries.GetValueRangeFsd(dimension, out minValue, out maxValue);

        /// <summary>
        /// Series-wide count; the per-point quality at a given index is answered by
        /// GetQuality(double) with the orbit index.
        /// </summary>
        public override int GetQualityCount(LantariaQuality quality) => CorbitSeries.GetQualityCount(quality);

        public override IEnumerable<string> GetQualityErrors() => CorbitSeries.GetQualityErrors();

        /// <summary>
        /// True only when other is also this adapter type (a null other fails the type test), its
        /// wrapped series equals this one's, and it uses the same orbit index.
        /// </summary>
        public bool Equals(IDataSeries other)
        {
            if (!(other is CorbitToOrbitSeriesAdapter corbitSeriesAdapter))
                return false;

            return corbitSeriesAdapter.CorbitSeries.Equals(CorbitSeries) && corbitSeriesAdapter._orbitIndex == _orbitIndex;
        }

        /// <summary>
        /// Changes the identifier of the wrapped series itself, so anything else reading that
        /// series sees the change as well.
        /// </summary>
        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier) => CorbitSeries.UpdateDataIdentifier(seriesDataIdentifier);

        /// <summary>
        /// Left empty: the adapter keeps no converted values that would need refreshing when a
        /// dimension setting changes.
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
        public override float[] GetFsdValues(ISeriesDimension dimension) => CorbitSeries.GetFsdValuesAtIndex2(_orbitIndex, dimension);

        /// <summary>
        /// Reads X and Y at (index, orbit index) and keeps only the polar magnitude; for example x
        /// = 3 and y = 4 give an amplitude of 5. If either read fails, the result is NaN and the
        /// method returns false. The read lock is released in finally, so an exception cannot leave
        /// it held.
        /// </summary>
        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (!CorbitSeries.GetValue<float>(index, _orbitIndex, CorbitSeries[SeriesDimensionType.X], out float x) ||
                    !CorbitSeries.GetValue<float>(index, _orbitIndex, CorbitSeries[SeriesDimensionType.Y], out float y))
                {
                    amplitudeValue = float.NaN;
                    return false;
                }

                LantariaMath.ConvertCartesianToPolarCoordinates(x, y, out double amplitude, out double angle);
                amplitudeValue = (float)amplitude;
                return true;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override LantariaQuality GetQuality(double index) => CorbitSeries.GetQuality(index, _orbitIndex);

        public override IEnumerable<string> GetQualityErrors(double index) => CorbitSeries.GetQualityErrors(index, _orbitIndex);

        /// <summary>
        /// Resolves a cursor to an index inside this orbit. It builds a Time cursor value from the
        /// orbit's time and lets the wrapped series resolve both cursors, keeping only the point
        /// index and the mode. With no orbit time, the result is NaN and OutOfRange.
        /// </summary>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            if (!CorbitSeries.TryGetTime(_orbitIndex, out var time))
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            var cursorDataPointValuesToGet = new CursorDataPointValues(CorbitSeries[SeriesDimensionType.Time], time);

            CorbitSeries.GetIndexes(cursorDataPointValues, cursorDataPointValuesToGet, out IndexMode indexMode, out _, out index, out _);

            return indexMode;
        }

        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value) => CorbitSeries.GetValue(index, _orbitIndex, dimension, out value);

        /// <summary>
        /// Returns the whole array of values for this orbit only.
        /// </summary>
        public override T[] GetValues<T>(ISeriesDimension dimension) => CorbitSeries.GetValuesAtIndex2<T>(_orbitIndex, dimension);

        public override bool IsDimensionSupported(SeriesDimensionType dimensionType) => CorbitSeries.IsDimensionSupported(dimensionType);

        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue) => CorbitSeries.GetFsdValue(index, _orbitIndex, dimension, out fsdValue);
        #endregion

        #region IOrbitSeries Methods

        /// <summary>
        /// Reports whether the wrapped series as a whole has a rotation speed dimension; it does
        /// not check this particular orbit.
        /// </summary>
        public bool HasRotationSpeed() => CorbitSeries.IsRotationSpeedDimensionAvailable;

        public float GetRotationSpeed(Unit unit) => CorbitSeries.GetRotationSpeed(_orbitIndex, unit);

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public IEnumerable<int> GetKeyphasorIndexes(ChartSeriesBaselineMode baselineMode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The decibel variants follow the same pattern as the plain reads: the caller's index
        /// together with the fixed orbit index.
        /// </summary>
        public override bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue) => CorbitSeries.GetDecibelValue(index, _orbitIndex, dimension, out decibelValue);

        public override T[] GetDecibelValues<T>(ISeriesDimension dimension) => CorbitSeries.GetDecibelValuesAtIndex2<T>(_orbitIndex, dimension);

        public override bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue) => CorbitSeries.GetDecibelFsdValue(index, _orbitIndex, dimension, out decibelFsdValue);

        public override float[] GetDecibelFsdValues(ISeriesDimension dimension) => CorbitSeries.GetDecibelFsdValuesAtIndex2(_orbitIndex, dimension);
        #endregion

        #region Series1IndexBase abstract Methods  
        /// <summary>
        /// Time of a single point, read from the Time dimension at (index, orbit index); Timestamp
        /// instead gives the time of the whole orbit.
        /// </summary>
        protected override bool TryGetTime(double index, out DateTime dateTime) => CorbitSeries.GetValue(index, _orbitIndex, CorbitSeries[SeriesDimensionType.Time], out dateTime);
        #endregion
    }
}
