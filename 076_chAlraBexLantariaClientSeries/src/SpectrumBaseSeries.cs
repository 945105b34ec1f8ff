/*
 * Exposes one spectrum data item as a chartable series with five dimensions: amplitude, fixed
 * frequency, order-tracked frequency, line number and rotation speed. Callers first ask
 * IsDimensionAvailable, then read ranges, whole arrays or single values by fractional index, and
 * map cursor positions back to indexes with GetIndex. All reads of the current data item and the
 * six protected value arrays happen under the shared Lock's read lock, while resets and the
 * rotation speed refresh take the write lock. The rotation speed dimension must be registered by
 * InitializeSeriesDimensions before InitializeRotationSpeedValue runs, because the stored speed is
 * converted through that dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Amplitude is the only dimension with FSD and decibel variants; the frequency, order, line
    /// and rotation speed dimensions reject those requests with InvalidOperationException, and
    /// unknown dimension types get NotSupportedException.
    /// </summary>
    public abstract class SpectrumBaseSeries : DynamicDataSeries<ISpectrumDataEntity, ILantariaSpectrumDataItem, SpectrumAnalysisParameterItem>, ISpectrumSeries
    {
        /// <summary>
        /// Returned unchanged by SeriesLoad, so every spectrum series reports a load of zero.
        /// </summary>
        private const int SERIE_LOAD = 0;

        /// <summary>
        /// Rotation speed of the current data item in the rotation speed dimension's current unit,
        /// or NaN when there is no item or no speed; NaN is what makes that dimension unavailable.
        /// </summary>
        private float _speedValue;
        /// <summary>
        /// Decibel reference handed to the amplitude dimension; its HasValue state gates
        /// InitializeSeries and InitializeSeriesDimensions.
        /// </summary>
        private readonly float? _decibelManualReferenceValue;

        /// <summary>
        /// One value per spectrum line. GetValue reads the same index from each of these arrays, so
        /// they are expected to line up line by line; within this class they are only reset to
        /// empty arrays.
        /// </summary>
        protected float[] AmplitudeValues;
        protected float[] AmplitudeFsdValues;
        protected float[] DecibelAmplitudeValues;
        protected float[] DecibelAmplitudeFsdValues;
        protected float[] OrderTrackedFrequencyValues;
        protected float[] FixedFrequencyValues;

        #region IDataSeries<TLantariaDataItem> members



        /// <summary>
        /// Gets the series load.
        /// </summary>
        /// <value>
        /// The series load.
        /// </value>
        public override double SeriesLoad => SERIE_LOAD;

        /// <summary>
        /// Gets the series over head.
        /// </summary>
        /// <value>
        /// The series over head.
        /// </value>
        public override double SeriesOverhead
        {
            // Grows with the configured line count, for example 1024 lines give an overhead of
            // 1034.
            get { return 10 + DataEntity.LineCount; }
        }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public override DataType DataType
        {
            get { return DataType.Spectrum; }
        }

        /// <summary>
        /// Gets the type of the base dimension.
        /// </summary>
        /// <value>
        /// The type of the base dimension.
        /// </value>
        public override SeriesDimensionType BaseDimensionType
        {
            get
            {
                return SeriesDimensionType.Lines;
            }
        }
        #region Quality

        /// <summary>
        /// Gets the global quality.
        /// </summary>
        /// <value>
        /// The global quality.
        /// </value>
        public override LantariaQuality GlobalQuality
        {
            get
            {
                // Read lock keeps the data item from being swapped while quality is read; the
                // local copy makes the null check and the read use the same reference.
                Lock.EnterReadLock();
                try
                {
                    var dataItem = DataItem;
                    // With no data item the series reports Bad quality.
                    return dataItem != null ? dataItem.Quality : LantariaQuality.Bad;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }
        #endregion
        /// <summary>
        /// Gets the time range.
        /// </summary>
        /// <value>
        /// The time range.
        /// </value>
        public override TimeRange TimeRange
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // A spectrum is a single snapshot, so the range starts and ends at the same
                    // timestamp; null when there is no item.
                    return DataItem == null ? null : new TimeRange(DataItem.TimeStamp, DataItem.TimeStamp);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }
        #endregion
        #region ISpectrumSeries members
        /// <summary>
        /// Returns true if the spectrum is a full spectrum.
        /// </summary>
        /// <value>
        /// The is full spectrum.
        /// </value>
        public bool IsFullSpectrum
        {
            // Read from the data entity configuration, not from the current item, so no lock is
            // taken.
            get { return DataEntity.IsFullSpectrum; }
        }
        /// <summary>
        /// Gets the number of lines.
        /// </summary>
        /// <value>
        /// The lines.
        /// </value>
        public int Lines
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Reports the configured line count, whereas PointCount reports the LinesCount
                    // actually held by the item; both are 0 without an item.
                    return DataItem == null ? 0 : DataItem.ConfiguredLinesCount;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }
        /// <summary>
        /// Gets the window type info.
        /// </summary>
        /// <value>
        /// The window type info.
        /// </value>
        public string WindowTypeInfo
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Null when no item is loaded.
                    return DataItem == null ? null : DataItem.Configuration.WindowTypeInfo;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }
        #endregion
        #region IPointCountSeries

        public override int PointCount
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Number of points in the series; GetValues and GetIndexFromLine use it to
                    // bound line indexes from 0 to PointCount minus one.
                    return DataItem == null ? 0 : DataItem.LinesCount;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The decibel reference arrives as a plain float, so the nullable field always has a value
        /// once this constructor body runs.
        /// </summary>
        protected SpectrumBaseSeries(ISpectrumDataEntity dataEntity,
            IDataEntitySeriesDataIdentifier seriesDataEntityDataIdentifier,
            ISeriesDataProvider dataProvider,
            ISeriesDataItemCollection dataItemCollection,
            IAnalysisParameterManager analysisParameterManager,
            StateItemCollection machineUnitStateItemCollection,
            float decibelManualReferenceValue,
            DataSettingMode dataSettingMode,
            DateTime? specificValueTimestamp = null)
            : base(dataEntity, seriesDataEntityDataIdentifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
        {
            // The field must be set before InitializeSeries, whose override only calls the base
            // when the reference has a value.
            _decibelManualReferenceValue = decibelManualReferenceValue;
            // If a base constructor calls the virtual InitializeSeries, the field is still null at
            // that point and the call does nothing; this explicit call then runs the real
            // initialization once the reference is known.
            InitializeSeries(dataItemCollection, dataSettingMode, specificValueTimestamp);
        }

        #endregion

        #region Public members

        public override bool IsDimensionAvailable(SeriesDimensionType dimensionType)
        {
            // Rotation speed needs no lock because it only checks the cached speed for NaN.
            if (dimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return !float.IsNaN(_speedValue);
            }
            if (dimensionType.Equals(SeriesDimensionType.Frequency))
            {
                Lock.EnterReadLock();
                try
                {
                    // Frequency is available for fixed-frequency sampling, or for any sampling
                    // mode when a positive speed is known; an order-tracked item with speed 0 or
                    // no speed has no frequency axis.
                    return DataItem != null && (DataItem.SamplingSettings.Mode.Equals(SamplingMode.FixedFrequency) || (DataItem.IsSpeedAvailable && DataItem.Speed > 0));
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimensionType.Equals(SeriesDimensionType.Orders))
            {
                Lock.EnterReadLock();
                try
                {
                    // Mirror of the frequency rule: orders are available for order-tracked
                    // sampling, or when a positive speed lets orders be derived.
                    return DataItem != null && (DataItem.SamplingSettings.Mode.Equals(SamplingMode.OrderTracked) || (DataItem.IsSpeedAvailable && DataItem.Speed > 0));
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            if (dimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                Lock.EnterReadLock();
                try
                {
                    // Amplitude also needs the base class to allow it and the item to report that
                    // amplitude values can be obtained.
                    return base.IsDimensionAvailable(dimensionType) && DataItem != null && DataItem.CanGetAmplitudeValues();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            // Any other dimension type is decided by the base class.
            return base.IsDimensionAvailable(dimensionType);
        }

        /// <summary>
        /// Gets the range of all the values for a given dimension.
        /// </summary>
        /// <typeparam name="T">The type of the values</typeparam>
        /// <param name="dimension">the dimension</param>
        /// <param name="minValue">The length of the returned array is the number of pairs of columnIndex set into values. The minimum values are the first dimension of every pair of the double[,] array.</param>
        /// <param name="maxValue">The length of the returned array is the number of pairs of columnIndex set into values. The maximum values are the second dimension od every pair of the double[,] array.</param>
        /// <returns></returns>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            // The unboxing casts below only succeed when T is float; any other T throws
            // InvalidCastException.
            Lock.EnterReadLock();
            try
            {
                // With no item, or an item holding no amplitude values, every dimension reports
                // default values and false.
                if (DataItem == null || DataItem.AmplitudeValues.Length == 0)
                {
                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Amplitude range is taken over the protected AmplitudeValues array, not the
                    // item's own array checked above.
                    minValue = (T)(object)AmplitudeValues.Min();
                    maxValue = (T)(object)AmplitudeValues.Max();
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    // Frequency and order arrays may be null or empty when the sampling mode gives
                    // no such axis; both cases return false.
                    if (FixedFrequencyValues == null || FixedFrequencyValues.Length == 0)
                    {
                        minValue = default(T);
                        maxValue = default(T);
                        return false;
                    }
                    minValue = (T)(object)FixedFrequencyValues.Min();
                    maxValue = (T)(object)FixedFrequencyValues.Max();
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    if (OrderTrackedFrequencyValues == null || OrderTrackedFrequencyValues.Length == 0)
                    {
                        minValue = default(T);
                        maxValue = default(T);
                        return false;
                    }
                    minValue = (T)(object)OrderTrackedFrequencyValues.Min();
                    maxValue = (T)(object)OrderTrackedFrequencyValues.Max();
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    // Lines are reported from 1 to LinesCount, for example 1 and 400 for a
                    // 400-line spectrum.
                    minValue = (T)(object)1f;
                    maxValue = (T)(object)(float)DataItem.LinesCount;
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // Rotation speed is a single value, so min and max are the same; default
                    // values and false when the speed is NaN.
                    minValue = IsDimensionAvailable(SeriesDimensionType.RotationSpeed) ? (T)(object)_speedValue : default(T);
                    maxValue = minValue;
                    return IsDimensionAvailable(SeriesDimensionType.RotationSpeed);
                }
                // Any dimension type not handled above is rejected with a localized message
                // followed by the type name.
                throw new NotSupportedException(global::StringTable.Get(27970) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the range of all the values for a given dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <param name="minValue">The length of the returned array shall be the same as the number of values set into values.</param>
        /// <param name="maxValue">The length of the returned array shall be the same as the number of values set into values.</param>
        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                // NaN, not default values, marks a missing FSD range.
                if (DataItem == null || DataItem.AmplitudeValues.Length == 0)
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Only amplitude carries full-scale values; lines and rotation speed report
                    // NaN and false, while frequency and orders fall through to the exception.
                    minValue = AmplitudeFsdValues.Min();
                    maxValue = AmplitudeFsdValues.Max();
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    minValue = Single.NaN;
                    maxValue = Single.NaN;
                    return false;
                }
                throw new NotSupportedException(global::StringTable.Get(28016) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dimension">The dimension.</param>
        /// <returns></returns>
        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            Lock.EnterReadLock();
            try
            {
                // With no item every dimension yields an empty array rather than throwing.
                if (DataItem == null)
                {
                    return new T[0];
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Cast<T> unboxes each float, so T must be float or the enumeration throws
                    // InvalidCastException.
                    return AmplitudeValues.Cast<T>().ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    // A null frequency or order array is returned as an empty array.
                    return (FixedFrequencyValues ?? new float[0]).Cast<T>().ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    return (OrderTrackedFrequencyValues ?? new float[0]).Cast<T>().ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    // Line values are the zero-based positions 0 to PointCount minus one, for
                    // example 0, 1, 2 for three points; PointCount re-enters the read lock already
                    // held here.
                    return Enumerable.Range(0, PointCount).Select(v => (T)(object)Convert.ToSingle(v)).ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // Repeats the single speed once per amplitude value of the item, so the array
                    // lines up with the amplitude array; NaN entries when no speed is known.
                    return Enumerable.Repeat(_speedValue, DataItem.AmplitudeValues.Length).Cast<T>().ToArray();
                }
                throw new NotSupportedException(global::StringTable.Get(27944) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the FSD values of a dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns></returns>
        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            Lock.EnterReadLock();
            try
            {
                // Returns the field array itself, so callers share it with the series.
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    return AmplitudeFsdValues;
                }
                // These dimensions exist but have no FSD form, which is reported as an invalid
                // operation rather than an unsupported dimension.
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
                    || dimension.DimensionType.Equals(SeriesDimensionType.Frequency)
                        || dimension.DimensionType.Equals(SeriesDimensionType.Orders)
                            || dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    throw new InvalidOperationException(global::StringTable.Get(27869) + dimension.DimensionType.Name);
                }
                throw new NotSupportedException(global::StringTable.Get(27815) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Without an item no cursor position can map to an index.
                if (DataItem == null)
                {
                    index = Single.NaN;
                    return IndexMode.OutOfRange;
                }
                // The cursor value is narrowed to float and searched for in the array of the
                // reference dimension; each helper takes the read lock again.
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    return GetIndexFromAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
                }
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    return GetIndexFromFrequency((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
                }
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    return GetIndexFromOrder((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
                }
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    return GetIndexFromLine((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
                }
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // Rotation speed has only one value for the whole spectrum, so the only
                    // possible index is 0.
                    index = 0;
                    if (_speedValue.Equals(cursorDataPointValues.CursorValueForReferenceDimension) && IsDimensionAvailable(SeriesDimensionType.RotationSpeed))
                    {
                        return IndexMode.OnDataPoint;
                    }
                    // A cursor value other than the cached speed, or a NaN speed, is out of range.
                    return IndexMode.OutOfRange;
                }
                throw new NotSupportedException(global::StringTable.Get(27712) + cursorDataPointValues.ReferenceDimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// value is produced by unboxing a float, so T must be float.
        /// </summary>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null)
                {
                    // NaN and false signal that no item is loaded.
                    value = (T)(object)Single.NaN;
                    return false;
                }
                var result = false;
                float floatValue;
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // SeriesHelper.GetValueFromIndex looks the fractional index up in the chosen
                    // array and reports through its return value whether a value was found.
                    result = SeriesHelper.GetValueFromIndex(index, AmplitudeValues, out floatValue);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    result = SeriesHelper.GetValueFromIndex(index, FixedFrequencyValues, out floatValue);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    result = SeriesHelper.GetValueFromIndex(index, OrderTrackedFrequencyValues, out floatValue);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                {
                    // The speed is the same at every index; the result is false while the speed is
                    // NaN.
                    floatValue = _speedValue;
                    result = IsDimensionAvailable(SeriesDimensionType.RotationSpeed);
                }
                else if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    // On the line dimension the index is its own value, so an index of 12.5
                    // returns 12.5 and true.
                    floatValue = (float)index;
                    result = true;
                }
                else
                {
                    throw new NotSupportedException(global::StringTable.Get(27753) + dimension.DimensionType.Name);
                }
                value = (T) (object) floatValue;
                return result;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the FSD value.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="fsdValue">The FSD value.</param>
        /// <returns></returns>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // No item check is made here; the lookup depends only on the FSD array.
                    return SeriesHelper.GetValueFromIndex(index, AmplitudeFsdValues, out fsdValue);
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
                        || dimension.DimensionType.Equals(SeriesDimensionType.Frequency)
                            || dimension.DimensionType.Equals(SeriesDimensionType.Orders)
                                || dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    throw new InvalidOperationException(global::StringTable.Get(27650) + dimension.DimensionType.Name);
                }
                throw new NotSupportedException(global::StringTable.Get(28638) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Unlike GetAmplitude, this takes an integer index.
        /// </summary>
        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            // The following method does not need read locking because it does not use non thread safe members
            return SeriesHelper.GetValueFromIndex(index, AmplitudeValues, out amplitudeValue);
        }

        /// <summary>
        /// Gets the decibel value.
        /// </summary>
        /// <typeparam name="T">The type parameter</typeparam>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="decibelValue">The decibel value.</param>
        /// <returns></returns>
        public override bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null)
                {
                    // NaN and false when no item is loaded; T must be float for the cast to
                    // succeed.
                    decibelValue = (T) (object) Single.NaN;
                    return false;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    float floatValue;
                    // Reads the decibel-converted amplitude array with the same index as the
                    // linear amplitude array.
                    var result = SeriesHelper.GetValueFromIndex(index, DecibelAmplitudeValues, out floatValue);
                    decibelValue = (T)(object)floatValue;
                    return result;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
                    || dimension.DimensionType.Equals(SeriesDimensionType.Frequency)
                        || dimension.DimensionType.Equals(SeriesDimensionType.Orders)
                            || dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    throw new InvalidOperationException(global::StringTable.Get(28544) + dimension.DimensionType.Name);
                }
                throw new NotSupportedException(global::StringTable.Get(28786) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the decibel values.
        /// </summary>
        /// <typeparam name="T">The type parameter</typeparam>
        /// <param name="dimension">The dimension.</param>
        /// <returns></returns>
        public override T[] GetDecibelValues<T>(ISeriesDimension dimension)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null)
                {
                    return new T[0];
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Each decibel value is boxed and unboxed to T, so T must be float.
                    return DecibelAmplitudeValues.Select(v => (T)(object)v).ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
                    || dimension.DimensionType.Equals(SeriesDimensionType.Frequency)
                        || dimension.DimensionType.Equals(SeriesDimensionType.Orders)
                            || dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    throw new InvalidOperationException(global::StringTable.Get(29568) + dimension.DimensionType.Name);
                }
                throw new NotSupportedException(global::StringTable.Get(29608) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the decibel FSD value.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="decibelFsdValue">The decibel FSD value.</param>
        /// <returns></returns>
        public override bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue)
        {
            Lock.EnterReadLock();
            try
            {
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Like GetFsdValue, this reads the FSD array without checking for an item.
                    return SeriesHelper.GetValueFromIndex(index, DecibelAmplitudeFsdValues, out decibelFsdValue);
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
                    || dimension.DimensionType.Equals(SeriesDimensionType.Frequency)
                        || dimension.DimensionType.Equals(SeriesDimensionType.Orders)
                            || dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    throw new InvalidOperationException(global::StringTable.Get(29354) + dimension.DimensionType.Name);
                }
                throw new NotSupportedException(global::StringTable.Get(29295) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the decibel FSD values.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns></returns>
        public override float[] GetDecibelFsdValues(ISeriesDimension dimension)
        {
            Lock.EnterReadLock();
            try
            {
                if (DataItem == null)
                {
                    // A new empty array when no item is loaded; otherwise the field array itself
                    // is returned and shared with the caller.
                    return new float[0];
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    return DecibelAmplitudeFsdValues;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed)
                    || dimension.DimensionType.Equals(SeriesDimensionType.Frequency)
                        || dimension.DimensionType.Equals(SeriesDimensionType.Orders)
                            || dimension.DimensionType.Equals(SeriesDimensionType.Lines))
                {
                    throw new InvalidOperationException(global::StringTable.Get(29199) + dimension.DimensionType.Name);
                }
                throw new NotSupportedException(global::StringTable.Get(29762) + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the quality.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override LantariaQuality GetQuality(double index)
        {
            // A spectrum has one quality for all lines, so the index is not used.
            Lock.EnterReadLock();
            try
            {
                var dataItem = DataItem;
                return dataItem == null ? LantariaQuality.Bad : dataItem.Quality;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the quality errors.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override IEnumerable<string> GetQualityErrors(double index)
        {
            // Same reasoning as GetQuality: errors belong to the whole spectrum, not to a line.
            return GetQualityErrors();
        }

        /// <summary>
        /// Gets the quality count.
        /// </summary>
        /// <param name="quality">The quality.</param>
        /// <returns></returns>
        public override int GetQualityCount(LantariaQuality quality)
        {
            Lock.EnterReadLock();
            try
            {
                // One item at most, so the count is 0 or 1.
                return DataItem != null && DataItem.Quality.Equals(quality) ? 1 : 0;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets all the quality errors associated with the series.
        /// </summary>
        /// <returns>
        /// An array of strings containing all the quality errors associated with the series.
        /// </returns>
        public override IEnumerable<string> GetQualityErrors()
        {
            Lock.EnterReadLock();
            try
            {
                // Without an item the only error reported is the localized text of Bad quality.
                return DataItem == null ? new[] { LantariaQuality.Bad.ToLocalizedString() } : DataItem.QualityErrors;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the resolution, in Hz, of the spectrum depending on the required type.
        /// </summary>
        /// <param name="samplingMode">The type.</param>
        /// <returns></returns>
        public PhysicalValue GetResolution(SamplingMode samplingMode)
        {
            Lock.EnterReadLock();
            try
            {
                // Delegates the calculation to SpectrumSeriesHelper for the given sampling mode;
                // null without an item.
                return DataItem == null ? null : SpectrumSeriesHelper.GetResolution(DataItem, samplingMode);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion Public members

        #region Protected methods

        protected override void ClearAllValues()
        {
            // The write lock blocks readers until all six arrays are replaced, so no reader sees
            // some arrays cleared and others not.
            Lock.EnterWriteLock();
            try
            {
                // Empty arrays rather than null keep the Cast and Select calls in GetValues and
                // GetDecibelValues working after a clear.
                AmplitudeValues = new float[0];
                AmplitudeFsdValues = new float[0];
                DecibelAmplitudeValues = new float[0];
                DecibelAmplitudeFsdValues = new float[0];
                FixedFrequencyValues = new float[0];
                OrderTrackedFrequencyValues = new float[0];
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        protected override void InitializeSeries(ISeriesDataItemCollection dataItemsCollection, DataSettingMode dataSettingMode, DateTime? specificValueTimestamp)
        {
            // Skips base initialization until the decibel reference is known, because dimension
            // setup requires it.
            if (_decibelManualReferenceValue.HasValue)
            {
                base.InitializeSeries(dataItemsCollection, dataSettingMode, specificValueTimestamp);
            }
        }

        protected override void InitializeSeriesDimensions()
        {
            if (_decibelManualReferenceValue == null)
            {
                // Guards the order of construction: the amplitude dimension cannot be built
                // without the decibel reference.
                throw new ArgumentException(global::StringTable.Get(29787));
            }
            // Base dimensions are set up first, before the spectrum-specific ones are added.
            base.InitializeSeriesDimensions();

            float rectAmpCorrectedMinDisplayValue, rectAmpCorrectedMaxDisplayValue;
            // Computes the amplitude full display range, corrected for the rectifier of the
            // measured data.
            SpectrumDataEntityExtensions.GetMinMaxAmplitudeFullDispayValues(DataEntity, DataEntity.MeasuredDataRectifier, out rectAmpCorrectedMinDisplayValue,
                                                                        out rectAmpCorrectedMaxDisplayValue);

            FloatRange rotationSpeedFullDisplayRange = null;
            float rectSpeedCorrectedMinDisplayValue, rectSpeedCorrectedMaxDisplayValue;
            // The rotation speed range stays null when the entity cannot provide min and max
            // values.
            if (DataEntity.TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(out rectSpeedCorrectedMinDisplayValue,
                                                                                                out rectSpeedCorrectedMaxDisplayValue))
            {
                rotationSpeedFullDisplayRange = new FloatRange(rectSpeedCorrectedMinDisplayValue, rectSpeedCorrectedMaxDisplayValue);
            }

            // The preferred rectifier is passed twice, followed by the measured data rectifier and
            // the decibel reference used for decibel values.
            var amplitudeDimension = new SeriesDimensionFloat(SeriesDimensionType.Amplitude,
                                                                  this,
                                                                  DataEntity.PhysicalQuantity,
                                                                  DataEntity.DefaultUnit,
                                                                  new FloatRange(rectAmpCorrectedMinDisplayValue,
                                                                          rectAmpCorrectedMaxDisplayValue),
                                                                  DataEntity.PreferredRectifier,
                                                                  DataEntity.PreferredRectifier,
                                                                  DataEntity.MeasuredDataRectifier,
                                                                  _decibelManualReferenceValue.Value);
            // Frequency and orders share the frequency quantity lookup, chosen by sampling mode,
            // and have no fixed display range.
            var frequencyPhysicalQuantity = DataEntity.GetFrequencyPhysicalQuantity(SamplingMode.FixedFrequency);
            var frequencyDimension = new SeriesDimensionFloat(SeriesDimensionType.Frequency,
                                                              this,
                                                              frequencyPhysicalQuantity,
                                                              frequencyPhysicalQuantity.DefaultUnit,
                                                              null);

            var orderPhysicalQuantity = DataEntity.GetFrequencyPhysicalQuantity(SamplingMode.OrderTracked);
            var orderDimension = new SeriesDimensionFloat(SeriesDimensionType.Orders,
                                                          this,
                                                          orderPhysicalQuantity,
                                                          orderPhysicalQuantity.DefaultUnit,
                                                          null);

            // Line numbers are unitless, so they use the generic physical quantity.
            var linesPhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
            var linesDimension = new SeriesDimensionFloat(SeriesDimensionType.Lines,
                                                          this,
                                                          linesPhysicalQuantity,
                                                          linesPhysicalQuantity.DefaultUnit,
                                                          null);
            var rotationSpeedDimension = new SeriesDimensionFloat(SeriesDimensionType.RotationSpeed,
                                                                  this,
                                                                  SystemUnitsProvider.PhysicalQuantities.RotationSpeed,
                                                                  SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit,
                                                                  rotationSpeedFullDisplayRange);
            // The five dimension types registered here are the ones the dispatch in the public
            // methods handles; InitializeRotationSpeedValue looks up the rotation speed entry.
            SeriesDimensions.Add(SeriesDimensionType.Amplitude, amplitudeDimension);
            SeriesDimensions.Add(SeriesDimensionType.Frequency, frequencyDimension);
            SeriesDimensions.Add(SeriesDimensionType.Orders, orderDimension);
            SeriesDimensions.Add(SeriesDimensionType.Lines, linesDimension);
            SeriesDimensions.Add(SeriesDimensionType.RotationSpeed, rotationSpeedDimension);
        }

        protected override void InitializeAllValues(out bool baselineDataChangedNotificationNeeded)
        {
            Lock.EnterWriteLock();
            try
            {
                // Only the rotation speed is refreshed here; this write lock is taken again inside
                // InitializeRotationSpeedValue, so Lock must allow recursive entry.
                InitializeRotationSpeedValue();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
            // Nothing in this step changes baseline data, so no notification is requested.
            baselineDataChangedNotificationNeeded = false;
        }

        protected override int GetPointCount(ILantariaSpectrumDataItem item)
        {
            // Point count of an item is its line count; 0 for null.
            return item == null ? 0 : item.LinesCount;
        }

        protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension == null)
            {
                // A null dimension is rejected before its type is read.
                throw new ArgumentNullException(global::StringTable.Get(29726));
            }
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                // The stored speed is expressed in the dimension's unit, so a change to that
                // dimension requires converting the speed again.
                InitializeRotationSpeedValue();
                return;
            }
            // Line numbers do not depend on dimension settings.
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                // No need to change the lines
                return;
            }
            // Any other dimension change, including amplitude, frequency and orders, is rejected.
            throw new NotSupportedException(global::StringTable.Get(30636) + seriesDimension.DimensionType.Name + global::StringTable.Get(30574));
        }

        protected override bool IsBaselineAndMeasuredDataOfSameSize()
        {
            Lock.EnterReadLock();
            try
            {
                // False when either the item or the baseline is missing; otherwise the line count
                // must equal the baseline point count, for example 400 and 400.
                return DataItem != null && BaselineItem != null && DataItem.LinesCount == BaselineItem.PointCount;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Lock-guarded single-value readers for use by derived classes, each reading one of the
        /// protected arrays.
        /// </summary>
        protected bool GetAmplitude(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, AmplitudeValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected bool GetAmplitudeFsd(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, AmplitudeFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected bool GetDecibelAmplitude(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, DecibelAmplitudeValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected bool GetDecibelAmplitudeFsd(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, DecibelAmplitudeFsdValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected bool GetOrder(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                // A null order array gives NaN and false instead of reaching the lookup helper.
                if (OrderTrackedFrequencyValues != null)
                {
                    return SeriesHelper.GetValueFromIndex(index, OrderTrackedFrequencyValues, out value);
                }
                value = Single.NaN;
                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected bool GetFrequency(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                // Same null handling as GetOrder, for the fixed-frequency array.
                if (FixedFrequencyValues != null)
                {
                    return SeriesHelper.GetValueFromIndex(index, FixedFrequencyValues, out value);
                }
                value = Single.NaN;
                return false;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion Protected methods

        #region Private methods

        private IndexMode GetIndexFromAmplitude(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Maps an amplitude value to a position in the amplitude array through
                // SeriesHelper.GetIndexFromArray.
                return SeriesHelper.GetIndexFromArray(value, AmplitudeValues, out index, false);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private IndexMode GetIndexFromOrder(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // The availability check re-enters the read lock and keeps the search off an order
                // axis that does not apply.
                if (IsDimensionAvailable(SeriesDimensionType.Orders))
                {
                    return SeriesHelper.GetIndexFromArray(value, OrderTrackedFrequencyValues, out index, false);
                }
                // NaN with OutOfRange when orders cannot be derived for this item.
                index = Single.NaN;
                return IndexMode.OutOfRange;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private IndexMode GetIndexFromFrequency(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Same availability gate as GetIndexFromOrder, for the fixed-frequency axis.
                if (IsDimensionAvailable(SeriesDimensionType.Frequency))
                {
                    return SeriesHelper.GetIndexFromArray(value, FixedFrequencyValues, out index, false);
                }
                index = Single.NaN;
                return IndexMode.OutOfRange;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void InitializeRotationSpeedValue()
        {
            Lock.EnterWriteLock();
            try
            {
                if (DataItem == null)
                {
                    // No item means no speed, which turns the rotation speed dimension
                    // unavailable.
                    _speedValue = Single.NaN;
                    return;
                }
                // Relies on InitializeSeriesDimensions having registered the rotation speed
                // dimension under this key as a SeriesDimensionFloat.
                var dimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.RotationSpeed];
                // The raw speed is converted into the dimension's unit; NaN when the item reports
                // no speed.
                _speedValue = DataItem.IsSpeedAvailable
                    ? dimension.ConvertValue(DataItem.Speed)
                    : Single.NaN;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private IndexMode GetIndexFromLine(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                // Valid line indexes run from 0 to PointCount minus one; with 400 points, 399 is
                // accepted and 399.5 or minus 1 is out of range.
                if (value > PointCount - 1 || value < 0) // Use of PointCount to be the "cleverest" index
                {
                    index = Single.NaN;
                    return IndexMode.OutOfRange;
                }
                // The line value is itself the index; 12 lands on a data point while a value
                // HasDecimals reports as fractional, such as 12.5, lies between two points.
                index = value;
                return value.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion Private methods
    }

}
