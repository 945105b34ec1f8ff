/*
 * Serves one spectrum data item as a chart series, adding phase values and a stored baseline to
 * what the spectrum base series provides. Each dimension can be read per index, as a whole array,
 * in FSD form, in decibel form and as a min/max range. InitializeAllValues builds the current
 * arrays from DataItem and then calls SetBaselineItem. InitializeBaselineValues builds the
 * baseline arrays from BaselineItem, and HandleSeriesDimensionFloatChanged rebuilds only the
 * arrays tied to a changed dimension. A deviation is the current value minus the baseline value at
 * the same index. Readers take Lock's read lock, initializers take its write lock, and SetBaseline
 * writes a new baseline through the analysis parameter manager.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Implements IDecibelBaselineSeries through the GetDecibelBaseline* members below. Phase support
/// depends on DataEntity.HasPhase, which both InitializeSeriesDimensions and IsDimensionAvailable
/// test.
/// </summary>
public class SpectrumSeries : SpectrumBaseSeries, IDecibelBaselineSeries
{
    /// <summary>
    /// Baseline amplitudes in the Amplitude dimension's display form, one entry per
    /// BaselineItem.PointCount, built by InitializeBaselineAmplitudeValues; empty when there is no
    /// baseline.
    /// </summary>
    private float[] _amplitudeBaselineValues;
    /// <summary>
    /// FSD form of the same baseline points, computed after moving each value to the entity's
    /// measured-data rectifier; same length as _amplitudeBaselineValues.
    /// </summary>
    private float[] _amplitudeBaselineFsdValues;
    /// <summary>
    /// Decibel form of _amplitudeBaselineValues; InitializeBaselineDecibelAmplitudeValues throws if
    /// that source array is still null.
    /// </summary>
    private float[] _decibelAmplitudeBaselineValues;
    /// <summary>
    /// Decibel form of _amplitudeBaselineFsdValues, with the same null guard on its source.
    /// </summary>
    private float[] _decibelAmplitudeBaselineFsdValues;
    /// <summary>
    /// Baseline order axis, copied from BaselineItem without unit conversion; empty unless the
    /// baseline is order-tracked or carries a positive speed.
    /// </summary>
    private float[] _orderTrackedFrequencyBaselineValues;
    /// <summary>
    /// Baseline frequency axis, converted from reference units into the Frequency dimension's unit;
    /// empty unless the baseline is fixed-frequency or carries a positive speed.
    /// </summary>
    private float[] _fixedFrequencyBaselineValues;

    /// <summary>
    /// Phase arrays stay null until InitializePhaseValues first runs. They become empty arrays
    /// when a data item has no phase.
    /// </summary>
    private float[] _phaseValues;
    /// <summary>
    /// FSD form of _phaseValues, filled in the same SpectrumSeriesHelper.GetPhaseValues call and
    /// emptied together with it.
    /// </summary>
    private float[] _phaseFsdValues;
    /// <summary>
    /// Baseline phase in display form, plus its FSD form on the next line, both built by
    /// InitializeBaselinePhaseValues; both are empty when the baseline has no phase values or the
    /// series has no Phase dimension.
    /// </summary>
    private float[] _phaseBaselineValues;
    private float[] _phaseBaselineFsdValues;

    /// <summary>
    /// Adds no state of its own; every argument goes straight to the base constructor.
    /// </summary>
    public SpectrumSeries(
        ISpectrumDataEntity dataEntity,
        IDataEntitySeriesDataIdentifier seriesDataEntityDataIdentifier,
        ISeriesDataProvider dataProvider,
        ISeriesDataItemCollection dataItemCollection,
        IAnalysisParameterManager analysisParameterManager,
        StateItemCollection machineUnitStateItemCollection,
        float decibelManualReferenceValue,
        DataSettingMode dataSettingMode,
        DateTime? specificValueTimestamp = null)
        : base(dataEntity, seriesDataEntityDataIdentifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, decibelManualReferenceValue, dataSettingMode, specificValueTimestamp)
    {

    }

    #region ISeries members

    /// <summary>
    /// Phase counts as available only when the entity has phase and a data item is loaded; every
    /// other dimension type is answered by the base.
    /// </summary>
    public override bool IsDimensionAvailable(SeriesDimensionType dimensionType)
    {
        if (dimensionType.Equals(SeriesDimensionType.Phase))
        {
            return this.DataEntity.HasPhase && this.DataItem != null;
        }

        return base.IsDimensionAvailable(dimensionType);
    }

    /// <summary>
    /// Returns an empty array while no DataItem is loaded. For phase, the stored floats are copied
    /// into a new array through Cast, so T must be float. Other dimensions go to the base.
    /// </summary>
    public override T[] GetValues<T>(ISeriesDimension dimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null)
            {
                return new T[0];
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return this._phaseValues.Cast<T>().ToArray();
            }

            return base.GetValues<T>(dimension);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Returns the stored phase FSD array itself rather than a copy, so a caller writing into it
    /// changes the series' data.
    /// </summary>
    public override float[] GetFsdValues(ISeriesDimension dimension)
    {
        this.Lock.EnterReadLock();
        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return this._phaseFsdValues;
            }

            return base.GetFsdValues(dimension);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Without a DataItem, the out value is a boxed NaN unboxed to T, so T must be float on that
    /// path. The phase branch looks the index up in _phaseValues through
    /// SeriesHelper.GetValueFromIndex and passes on its validity flag.
    /// </summary>
    public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null)
            {
                value = (T)(object)float.NaN;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                float phaseValue;
                var valid = SeriesHelper.GetValueFromIndex(index, this._phaseValues, out phaseValue);
                value = (T)(object)phaseValue;
                return valid;
            }

            return base.GetValue(index, dimension, out value);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Phase FSD lookups go straight to SeriesHelper on _phaseFsdValues; every other dimension is
    /// handled by the base.
    /// </summary>
    public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
    {
        this.Lock.EnterReadLock();
        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return SeriesHelper.GetValueFromIndex(index, this._phaseFsdValues, out fsdValue);
            }

            return base.GetFsdValue(index, dimension, out fsdValue);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    #region Index

    /// <summary>
    /// An unloaded series reports OutOfRange with a NaN index. When the cursor's reference
    /// dimension is Phase, the cursor value is cast to float and searched in _phaseValues.
    /// </summary>
    public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Phase))
                return this.GetIndexFromPhase((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
            return base.GetIndex(cursorDataPointValues, out index);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }
    #endregion
    #endregion

    #region Baseline

    #region Get

    /// <summary>
    /// Picks the baseline array by dimension: Amplitude, Phase, Frequency and Orders each have one,
    /// and any other dimension yields NaN and false. No DataItem check is made, so baseline values
    /// are readable whenever their arrays were built.
    /// </summary>
    public bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return SeriesHelper.GetValueFromIndex(index, this._amplitudeBaselineValues, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return SeriesHelper.GetValueFromIndex(index, this._phaseBaselineValues, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return SeriesHelper.GetValueFromIndex(index, this._fixedFrequencyBaselineValues, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                return SeriesHelper.GetValueFromIndex(index, this._orderTrackedFrequencyBaselineValues, out value);
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Only Amplitude and Phase keep FSD baselines; the frequency and order axes have none, so
    /// those dimensions return NaN and false.
    /// </summary>
    public bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return SeriesHelper.GetValueFromIndex(index, this._amplitudeBaselineFsdValues, out value);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return SeriesHelper.GetValueFromIndex(index, this._phaseBaselineFsdValues, out value);
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Returns the stored arrays themselves, and an unknown dimension gets a new empty array. The
    /// fields start null and are set only by the baseline initializers, so they are null until one
    /// of those has run.
    /// </summary>
    public float[] GetBaselineValues(ISeriesDimensionFloat dimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return this._amplitudeBaselineValues;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return this._phaseBaselineValues;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return this._fixedFrequencyBaselineValues;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                return this._orderTrackedFrequencyBaselineValues;
            }

            return new float[0];
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Same pattern as GetBaselineValues, restricted to the two dimensions that have FSD baselines.
    /// </summary>
    public float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return this._amplitudeBaselineFsdValues;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return this._phaseBaselineFsdValues;
            }

            return new float[0];
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// For Amplitude and Phase this is the current value minus the baseline value, delegated to
    /// helpers that also check the base dimension. For Frequency and Orders the result is the
    /// current axis value from GetFrequency or GetOrder, not a difference. Any other dimension
    /// gives NaN and false.
    /// </summary>
    public bool GetBaselineDeviationValue(
        double index,
        ISeriesDimensionFloat dimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        // The helpers called below take the same read lock again while it is held, so this depends
        // on Lock accepting re-entry from the same thread.
        this.Lock.EnterReadLock();

        try
        {
            if (this.BaselineItem == null)
            {
                value = float.NaN;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return this.GetAmplitudeBaselineDeviationValue(index, dimension, baseDimension, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return this.GetPhaseBaselineDeviationValue(index, dimension, baseDimension, out value);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                if (this.GetFrequency(index, out float frequency))
                {
                    value = frequency;
                    return true;
                }

                value = float.NaN;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                if (this.GetOrder(index, out float order))
                {
                    value = order;
                    return true;
                }

                value = float.NaN;
                return false;
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// A missing data item, or one with no amplitude points, gives no range for any dimension; the
    /// amplitude length serves as the emptiness test. The phase range is the min and max of
    /// _phaseValues, unboxed to T.
    /// </summary>
    public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null || this.DataItem.AmplitudeValues.Length == 0)
            {
                minValue = default;
                maxValue = default;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                // Min and Max on the phase array need InitializePhaseValues to have filled it. A
                // data item without phase values reports no range.
                if (this._phaseValues == null || this._phaseValues.Length == 0)
                {
                    minValue = default;
                    maxValue = default;
                    return false;
                }

                minValue = (T)(object)this._phaseValues.Min();
                maxValue = (T)(object)this._phaseValues.Max();
                return true;
            }

            return base.GetValueRange(dimension, out minValue, out maxValue);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Mirrors GetValueRange over the phase FSD array, but failures report NaN instead of default
    /// values.
    /// </summary>
    public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null || this.DataItem.AmplitudeValues.Length == 0)
            {
                minValue = float.NaN;
                maxValue = float.NaN;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                if (this._phaseFsdValues == null || this._phaseFsdValues.Length == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = this._phaseFsdValues.Min();
                maxValue = this._phaseFsdValues.Max();
                return true;
            }

            return base.GetValueRangeFsd(dimension, out minValue, out maxValue);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Builds one deviation per index, up to the shorter of the current and baseline amplitude
    /// arrays. For example, 800 current points and 400 baseline points give 400 entries. The same
    /// amplitude lengths bound the loop when the dimension is Phase. Each call's success flag is
    /// dropped, so a failed index keeps the NaN that GetBaselineDeviationValue writes on every
    /// failure path.
    /// </summary>
    public float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null)
            {
                return new float[0];
            }

            var minCount = Math.Min(this.AmplitudeValues.Length, this._amplitudeBaselineValues.Length);
            var values = new float[minCount];
            for (var i = 0; i < minCount; i++)
            {
                this.GetBaselineDeviationValue(i, dimension, baseDimension, out values[i]);
            }

            return values;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// An FSD deviation is defined only against a Frequency or Orders base dimension, and only when
    /// CanDisplayBaselineDeviation accepts the matching sampling mode: FixedFrequency for
    /// Frequency, OrderTracked for Orders. Every other case gives NaN and false.
    /// </summary>
    public bool GetBaselineDeviationFsdValue(
        double index,
        ISeriesDimensionFloat dimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (!Equals(baseDimension.DimensionType, SeriesDimensionType.Frequency) &&
                !Equals(baseDimension.DimensionType, SeriesDimensionType.Orders))
            {
                value = float.NaN;
                return false;
            }

            if ((Equals(baseDimension.DimensionType, SeriesDimensionType.Frequency) &&
                 !this.CanDisplayBaselineDeviation(SamplingMode.FixedFrequency)) ||
                (Equals(baseDimension.DimensionType, SeriesDimensionType.Orders) &&
                 !this.CanDisplayBaselineDeviation(SamplingMode.OrderTracked)))
            {
                value = float.NaN;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                if (!this.GetAmplitudeFsd(index, out float amplitudeFsd) ||
                    !this.GetBaselineFsdValue(index, dimension, out var baselineAmplitudeFsd))
                {
                    value = float.NaN;
                    return false;
                }

                // Example: a current amplitude FSD of 0.62 against a baseline FSD of 0.50 gives
                // 0.12; a negative result means the current point is below the baseline.
                value = amplitudeFsd - baselineAmplitudeFsd;
                return true;
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                // Current phase FSD is read directly from _phaseFsdValues, and the baseline comes
                // from GetBaselineFsdValue, which takes the read lock again.
                if (!SeriesHelper.GetValueFromIndex(index, this._phaseFsdValues, out float phaseFsd) ||
                    !this.GetBaselineFsdValue(index, dimension, out var baselinePhaseFsd))
                {
                    value = float.NaN;
                    return false;
                }

                value = phaseFsd - baselinePhaseFsd;
                return true;
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Same loop as GetBaselineDeviationValues, bounded by the shorter of the two FSD amplitude
    /// arrays. There is no DataItem check here. Once InitializeAmplitudeValues has run without a
    /// data item, AmplitudeFsdValues is empty, so the result is empty too.
    /// </summary>
    public float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            var minCount = Math.Min(this.AmplitudeFsdValues.Length, this._amplitudeBaselineFsdValues.Length);
            var deviationFsdValues = new float[minCount];
            for (var i = 0; i < minCount; i++)
            {
                this.GetBaselineDeviationFsdValue(i, dimension, baseDimension, out deviationFsdValues[i]);
            }

            return deviationFsdValues;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Takes no lock itself; GetAmplitudeBaselineDeviationValue takes the read lock. The amplitude
    /// dimension comes from the series indexer and is cast to ISeriesDimensionFloat.
    /// </summary>
    public bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
    {
        var amplitudeDimension = (ISeriesDimensionFloat)this[SeriesDimensionType.Amplitude];
        return this.GetAmplitudeBaselineDeviationValue(index, amplitudeDimension, baseDimension, out amplitudeValue);
    }
    /// <summary>
    /// Hands the chosen baseline array to the base range helper. Lines, RotationSpeed and any
    /// unknown dimension all throw NotSupportedException, so callers may ask only for the four
    /// dimensions that have baselines.
    /// </summary>
    public bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return base.GetBaselineValueRange(this._amplitudeBaselineValues, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return base.GetBaselineValueRange(this._phaseBaselineValues, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return base.GetBaselineValueRange(this._fixedFrequencyBaselineValues, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                return base.GetBaselineValueRange(this._orderTrackedFrequencyBaselineValues, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Only Amplitude and Phase have FSD baselines; every other dimension, including the frequency
    /// and order axes, throws instead of reporting no range.
    /// </summary>
    public bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return base.GetBaselineValueRange(this._amplitudeBaselineFsdValues, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                return base.GetBaselineValueRange(this._phaseBaselineFsdValues, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// For Amplitude and Phase, the base dimension follows the data item's sampling mode:
    /// FixedFrequency picks Frequency, any other mode picks Orders. The call then resolves to the
    /// overload that takes that base dimension. DataItem is read without a null check on this path,
    /// so a data item must be loaded. Frequency, Orders and Lines report their ordinary value
    /// range.
    /// </summary>
    public bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                var baseDimension = this.DataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency
                                        ? (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Frequency]
                                        : (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Orders];

                return this.GetBaselineDeviationValueRange(
                    (ISeriesDimensionFloat)dimension,
                    baseDimension,
                    out minValue,
                    out maxValue);
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return this.GetValueRange(dimension, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                return this.GetValueRange(dimension, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                return this.GetValueRange(dimension, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Unlike the non-FSD variant, the range is computed here: the full deviation FSD array is
    /// built and its min and max are taken. A missing data item or baseline, or an empty array,
    /// gives NaN and false. Failed indices hold NaN, and Enumerable.Min over floats returns NaN if
    /// any element is NaN.
    /// </summary>
    public bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude) ||
                dimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                if (this.DataItem == null || this.BaselineItem == null)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                // Same mode-to-dimension choice as in GetBaselineDeviationValueRange; a
                // non-fixed-frequency mode always maps to Orders.
                var baseDimension = this.DataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency
                                        ? (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Frequency]
                                        : (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Orders];

                var deviationFsdValues = this.GetBaselineDeviationFsdValues(
                    (ISeriesDimensionFloat)dimension,
                    baseDimension);

                if (deviationFsdValues.Length == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = deviationFsdValues.Min();
                maxValue = deviationFsdValues.Max();
                return true;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Frequency))
            {
                return this.GetValueRangeFsd(dimension, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Orders))
            {
                return this.GetValueRangeFsd(dimension, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Lines))
            {
                return this.GetValueRangeFsd(dimension, out minValue, out maxValue);
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    #endregion

    #region Set

    /// <summary>
    /// Takes the current spectrum as the new baseline and hands it to the analysis parameter
    /// manager, holding the write lock so the arrays do not change while they are read. Throws
    /// InvalidOperationException when no data item is loaded or the entity has no baseline entity.
    /// The index only selects the speed value stored with the baseline.
    /// </summary>
    public void SetBaseline(double index)
    {
        this.Lock.EnterWriteLock();

        try
        {
            if (this.DataItem == null)
            {
                throw new InvalidOperationException("There is no DataItem in this series.");
            }

            var baselineEntity = this.m_analysisParameterManager.GetBaselineEntity(this.DataEntity);

            if (baselineEntity == null)
            {
                throw new InvalidOperationException("There is no baseline entity on the datafragment.");
            }

            var amplitudeDimension = (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];
            var speedDimension = (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.RotationSpeed];

            // Speed stays null when the series has no rotation speed dimension or the lookup at
            // index fails, which leaves SpeedValue null below.
            if (!this.IsDimensionAvailable(SeriesDimensionType.RotationSpeed) ||
                !this.GetValue(index, speedDimension, out float? speed))
            {
                speed = null;
            }

            // The item stores the series' converted amplitude array together with the Amplitude
            // dimension's unit and rectifier. Those are the fields
            // InitializeBaselineAmplitudeValues reads from BaselineItem to convert values back to
            // reference units. Initial frequency and initial order are the first axis values of
            // each sampling mode, or 0 when the data item cannot supply that mode.
            var baselineSpectrum = new SpectrumAnalysisParameterItem(
                this.DataEntity.Id,
                baselineEntity.Identifier.DefinitionId,
                LantariaEnvironment.Instance.Now)
                                       {
                                           SamplingSettings = this.DataItem.SamplingSettings,
                                           SpeedValue = speed.HasValue
                                                            ? new PhysicalValue(
                                                                  speed.Value,
                                                                  speedDimension.Unit,
                                                                  true)
                                                            : null,
                                           AmplitudeValues = this.AmplitudeValues,
                                           AmplitudeUnit = amplitudeDimension.Unit,
                                           AmplitudeRectifier = amplitudeDimension.Rectifier,
                                           InitialFrequencyValue = this.DataItem.CanGetFrequencyValues(
                                               SamplingMode.FixedFrequency)
                                                                       ? this.DataItem
                                                                             .GetFrequencyValues(
                                                                                 SamplingMode.FixedFrequency)
                                                                             .First()
                                                                       : 0,
                                           InitialOrderValue =
                                               this.DataItem.CanGetFrequencyValues(
                                                   SamplingMode.OrderTracked)
                                                   ? this.DataItem
                                                         .GetFrequencyValues(
                                                             SamplingMode.OrderTracked)
                                                         .First()
                                                   : 0,
                                           IsFullSpectrum = this.DataItem.IsFullSpectrum
                                       };

            // Phase data is attached only when the Phase dimension exists. _phaseValues is stored
            // with that dimension's unit and rectifier, which InitializeBaselinePhaseValues reads
            // back as PhaseUnit and PhaseRectifier.
            if (this.SeriesDimensions.TryGetValue(SeriesDimensionType.Phase, out var phaseSeriesDimension))
            {
                var phaseDimension = (ISeriesDimensionFloat)phaseSeriesDimension;
                baselineSpectrum.PhaseValues = this._phaseValues;
                baselineSpectrum.PhaseUnit = phaseDimension.Unit;
                baselineSpectrum.PhaseRectifier = phaseDimension.Rectifier;
            }

            // Runs while the write lock is still held, so the series cannot be rebuilt during the
            // hand-off.
            this.m_analysisParameterManager.SetAnalysisParameterItem(baselineSpectrum);
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    #endregion
    #endregion

    #region IDecibelSeries

    /// <summary>
    /// Decibel baselines exist only for Amplitude; any other dimension returns NaN and false.
    /// </summary>
    public bool GetDecibelBaselineValue(double index, ISeriesDimensionFloat dimension, out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return SeriesHelper.GetValueFromIndex(index, this._decibelAmplitudeBaselineValues, out value);
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Same rule as GetDecibelBaselineValue, written as an early return, reading the decibel FSD
    /// baseline array.
    /// </summary>
    public bool GetDecibelBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (!dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                value = float.NaN;
                return false;
            }

            return SeriesHelper.GetValueFromIndex(index, this._decibelAmplitudeBaselineFsdValues, out value);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Returns the stored decibel baseline array itself for Amplitude; any other dimension gets a
    /// new empty array.
    /// </summary>
    public float[] GetDecibelBaselineValues(ISeriesDimensionFloat dimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return this._decibelAmplitudeBaselineValues;
            }

            return new float[0];
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    public float[] GetDecibelBaselineFsdValues(ISeriesDimensionFloat dimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            return dimension.DimensionType.Equals(SeriesDimensionType.Amplitude)
                       ? this._decibelAmplitudeBaselineFsdValues
                       : new float[0];
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Checks for a baseline, then delegates Amplitude to
    /// GetDecibelAmplitudeBaselineDeviationValue, which checks again and also tests the base
    /// dimension; other dimensions give NaN and false.
    /// </summary>
    public bool GetDecibelBaselineDeviationValue(
        double index,
        ISeriesDimensionFloat dimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.BaselineItem == null)
            {
                value = float.NaN;
                return false;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return this.GetDecibelAmplitudeBaselineDeviationValue(index, dimension, baseDimension, out value);
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Bounded by the shorter of the current and baseline decibel amplitude arrays. Success flags
    /// are dropped, so failed indices keep NaN.
    /// </summary>
    public float[] GetDecibelBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.DataItem == null)
            {
                return new float[0];
            }

            var minCount = Math.Min(this.DecibelAmplitudeValues.Length, this._decibelAmplitudeBaselineValues.Length);
            var values = new float[minCount];
            for (var i = 0; i < minCount; i++)
            {
                this.GetDecibelBaselineDeviationValue(i, dimension, baseDimension, out values[i]);
            }

            return values;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// A decibel FSD deviation needs the Amplitude dimension and a base dimension whose sampling
    /// mode CanDisplayBaselineDeviation accepts. Example: a current decibel FSD of 0.70 against a
    /// baseline of 0.55 gives 0.15.
    /// </summary>
    public bool GetDecibelBaselineDeviationFsdValue(
        double index,
        ISeriesDimensionFloat dimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (!dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                value = float.NaN;
                return false;
            }

            if ((Equals(baseDimension.DimensionType, SeriesDimensionType.Frequency) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.FixedFrequency)) ||
                (Equals(baseDimension.DimensionType, SeriesDimensionType.Orders) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.OrderTracked)))
            {
                if (!this.GetDecibelAmplitudeFsd(index, out float decibelAmplitudeFsd) ||
                    !this.GetDecibelBaselineFsdValue(index, dimension, out var decibelBaselineAmplitudeFsd))
                {
                    value = float.NaN;
                    return false;
                }

                value = decibelAmplitudeFsd - decibelBaselineAmplitudeFsd;
                return true;
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Same as GetBaselineDeviationFsdValues, run over the decibel FSD arrays and without a
    /// DataItem check.
    /// </summary>
    public float[] GetDecibelBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
    {
        this.Lock.EnterReadLock();

        try
        {
            var minCount = Math.Min(this.DecibelAmplitudeFsdValues.Length,
                                    this._decibelAmplitudeBaselineFsdValues.Length);
            var decibelDeviationFsdValues = new float[minCount];
            for (var i = 0; i < minCount; i++)
            {
                this.GetDecibelBaselineDeviationFsdValue(i, dimension, baseDimension, out decibelDeviationFsdValues[i]);
            }

            return decibelDeviationFsdValues;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Takes no lock itself; the delegated method takes the read lock, using the amplitude
    /// dimension from the series indexer.
    /// </summary>
    public bool TryGetDecibelBaselineDeviationAmplitude(
        int index,
        ISeriesDimension baseDimension,
        out float decibelBaselineDeviationAmplitudeValue)
    {
        var amplitudeDimension = (ISeriesDimensionFloat)this[SeriesDimensionType.Amplitude];
        return this.GetDecibelAmplitudeBaselineDeviationValue(
            index,
            amplitudeDimension,
            baseDimension,
            out decibelBaselineDeviationAmplitudeValue);
    }

    /// <summary>
    /// Only Amplitude has a decibel baseline range. Any other dimension throws
    /// NotSupportedException, whereas the single-value decibel getters return false.
    /// </summary>
    public bool GetDecibelBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return base.GetDecibelBaselineValueRange(
                    this._decibelAmplitudeBaselineValues,
                    out minValue,
                    out maxValue);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Same as GetDecibelBaselineValueRange, over the decibel FSD baseline array.
    /// </summary>
    public bool GetDecibelBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return base.GetDecibelBaselineValueRange(
                    this._decibelAmplitudeBaselineFsdValues,
                    out minValue,
                    out maxValue);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Uses the same base-dimension choice as GetBaselineDeviationValueRange and likewise needs a
    /// loaded DataItem. Passing the chosen base dimension resolves the call to the overload that
    /// takes it.
    /// </summary>
    public bool GetDecibelBaselineDeviationValueRange(
        ISeriesDimension dimension,
        out float minValue,
        out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                var baseDimension = this.DataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency
                                        ? (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Frequency]
                                        : (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Orders];

                return this.GetDecibelBaselineDeviationValueRange(
                    (ISeriesDimensionFloat)dimension,
                    baseDimension,
                    out minValue,
                    out maxValue);
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Builds the range from GetDecibelBaselineDeviationFsdValues. A missing data item or baseline,
    /// or an empty result, gives NaN and false.
    /// </summary>
    public bool GetDecibelBaselineDeviationValueRangeFsd(
        ISeriesDimension dimension,
        out float minValue,
        out float maxValue)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                if (this.DataItem == null || this.BaselineItem == null)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                var baseDimension = this.DataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency
                                        ? (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Frequency]
                                        : (ISeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Orders];

                var decibelDeviationFsdValues = this.GetDecibelBaselineDeviationFsdValues(
                    (ISeriesDimensionFloat)dimension,
                    baseDimension);

                if (decibelDeviationFsdValues.Length == 0)
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = decibelDeviationFsdValues.Min();
                maxValue = decibelDeviationFsdValues.Max();
                return true;
            }

            throw new NotSupportedException("Unexpected value dimension type: " + dimension.DimensionType.Name);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// The current decibel amplitude minus the baseline decibel amplitude at the index; for
    /// example, −40 dB against −46 dB gives 6. Gives NaN when there is no baseline, when the base
    /// dimension is neither Frequency nor Orders, when CanDisplayBaselineDeviation rejects its
    /// mode, or when either lookup fails.
    /// </summary>
    private bool GetDecibelAmplitudeBaselineDeviationValue(
        double index,
        ISeriesDimensionFloat amplitudeDimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.BaselineItem == null)
            {
                value = float.NaN;
                return false;
            }

            if ((Equals(baseDimension.DimensionType, SeriesDimensionType.Frequency) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.FixedFrequency)) ||
                (Equals(baseDimension.DimensionType, SeriesDimensionType.Orders) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.OrderTracked)))
            {
                if (!this.GetDecibelAmplitude(index, out float decibelAmplitude))
                {
                    value = float.NaN;
                    return false;
                }

                if (this.GetDecibelBaselineValue(index, amplitudeDimension, out var decibelBaselineAmplitude))
                {
                    value = decibelAmplitude - decibelBaselineAmplitude;
                    return true;
                }
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }
    #endregion

    /// <summary>
    /// Adds the Phase dimension after the base dimensions only for entities with phase. It uses the
    /// Phase quantity's default unit, the entity's preferred phase rectifier (passed twice) and its
    /// measured-data phase rectifier. Code later finds this dimension through TryGetValue or
    /// IsDimensionAvailable, or casts it directly after checking DataEntity.HasPhase.
    /// </summary>
    protected override void InitializeSeriesDimensions()
    {
        base.InitializeSeriesDimensions();

        if (this.DataEntity.HasPhase)
        {
            this.SeriesDimensions.Add(
                SeriesDimensionType.Phase,
                new SeriesDimensionFloat(
                    SeriesDimensionType.Phase,
                    this,
                    SystemUnitsProvider.PhysicalQuantities.Phase,
                    SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit,
                    null,
                    this.DataEntity.PhasePreferredRectifier,
                    this.DataEntity.PhasePreferredRectifier,
                    this.DataEntity.PhaseMeasuredDataRectifier,
                    null,
                    1f));
        }
    }

    /// <summary>
    /// Rebuilds the current arrays under one write lock after the base initialization. The nested
    /// initializers take the same write lock again. SetBaselineItem runs after the lock is
    /// released, and its out value replaces the flag set by the base call.
    /// </summary>
    protected override void InitializeAllValues(out bool baselineDataChangedNotificationNeeded)
    {
        base.InitializeAllValues(out baselineDataChangedNotificationNeeded);

        this.Lock.EnterWriteLock();

        try
        {
            // Order matters: the decibel initializers read AmplitudeValues and AmplitudeFsdValues,
            // and InitializeDecibelAmplitudeFsdValues throws NotSupportedException if
            // AmplitudeFsdValues is still null.
            this.InitializeAmplitudeValues();
            this.InitializeDecibelAmplitudeValues();
            this.InitializeDecibelAmplitudeFsdValues();

            this.InitializeFrequencyValues();
            this.InitializeOrdersValues();

            this.InitializePhaseValues();
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }

        this.SetBaselineItem(out baselineDataChangedNotificationNeeded);
    }

    /// <summary>
    /// Same dependency order for the baseline arrays: amplitude comes first, because both decibel
    /// baseline initializers throw while their source arrays are null.
    /// InitializeBaselinePhaseValues takes no lock of its own, so here it runs under this write
    /// lock.
    /// </summary>
    protected override void InitializeBaselineValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            this.InitializeBaselineAmplitudeValues();
            this.InitializeBaselineDecibelAmplitudeValues();
            this.InitializeBaselineDecibelAmplitudeFsdValues();

            this.InitializeBaselineFrequencyValues();
            this.InitializeBaselineOrdersValues();

            this.InitializeBaselinePhaseValues();
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Recomputes only the current and baseline arrays derived from the changed dimension, so a new
    /// unit or rectifier takes effect. For Amplitude, each source array is rebuilt before the
    /// decibel arrays that read it. Dimensions not listed here are left to the base.
    /// </summary>
    protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
    {
        if (seriesDimension == null)
        {
            throw new ArgumentNullException(nameof(seriesDimension));
        }

        if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
        {
            this.InitializeAmplitudeValues();
            this.InitializeDecibelAmplitudeValues();
            this.InitializeBaselineAmplitudeValues();
            this.InitializeDecibelAmplitudeFsdValues();
            this.InitializeBaselineDecibelAmplitudeValues();
            this.InitializeBaselineDecibelAmplitudeFsdValues();
        }
        else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Phase))
        {
            this.InitializePhaseValues();
            this.InitializeBaselinePhaseValues();
        }
        else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Frequency))
        {
            this.InitializeFrequencyValues();
            this.InitializeBaselineFrequencyValues();
        }
        else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Orders))
        {
            this.InitializeOrdersValues();
            this.InitializeBaselineOrdersValues();
        }
        else
        {
            base.HandleSeriesDimensionFloatChanged(seriesDimension);
        }
    }

    /// <summary>
    /// Empties both arrays when there is no data item or it cannot supply amplitudes, so readers do
    /// not see stale values. Otherwise SpectrumSeriesHelper fills the display and FSD amplitudes
    /// using the Amplitude dimension's settings. The method is virtual, so a derived series can
    /// build its amplitudes differently.
    /// </summary>
    protected virtual void InitializeAmplitudeValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            if (this.DataItem == null || !this.DataItem.CanGetAmplitudeValues())
            {
                this.AmplitudeValues = new float[0];
                this.AmplitudeFsdValues = new float[0];
                return;
            }

            var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];

            SpectrumSeriesHelper.GetAmplitudeValues(
                this.DataItem,
                amplitudeDimension,
                out this.AmplitudeValues,
                out this.AmplitudeFsdValues);
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Decibel values are derived from AmplitudeValues, so this must run after
    /// InitializeAmplitudeValues. The Amplitude dimension supplies the manual decibel reference
    /// level.
    /// </summary>
    private void InitializeDecibelAmplitudeValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            if (this.DataItem == null || !this.DataItem.CanGetAmplitudeValues())
            {
                this.DecibelAmplitudeValues = new float[0];
                return;
            }

            var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];

            SpectrumSeriesHelper.GetDecibelValues(
                this.DataItem,
                this.AmplitudeValues,
                amplitudeDimension.DecibelsManualReferenceLevel,
                out this.DecibelAmplitudeValues);
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Enforces the order rule by throwing while AmplitudeFsdValues is null. Takes no lock itself;
    /// inside InitializeAllValues it runs under the write lock.
    /// </summary>
    public void InitializeDecibelAmplitudeFsdValues()
    {
        if (this.AmplitudeFsdValues == null)
        {
            throw new NotSupportedException("Initialization of this calculated list has to be done after the initialisation of the list used.");
        }

        var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];

        SpectrumSeriesHelper.GetDecibelValues(
            this.DataItem,
            this.AmplitudeFsdValues,
            amplitudeDimension.DecibelsManualReferenceLevel,
            out this.DecibelAmplitudeFsdValues);
    }

    /// <summary>
    /// Frequency axis in the Frequency dimension's unit; empty when the data item cannot give
    /// fixed-frequency values.
    /// </summary>
    private void InitializeFrequencyValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            if (this.DataItem == null || !this.DataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
            {
                this.FixedFrequencyValues = new float[0];
                return;
            }

            var frequencyDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Frequency];
            this.FixedFrequencyValues = SpectrumSeriesHelper.GetFrequencyValues(this.DataItem, frequencyDimension.Unit);
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Order axis as returned by the helper, with no unit conversion; empty when the data item
    /// cannot give order-tracked values.
    /// </summary>
    private void InitializeOrdersValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            if (this.DataItem == null || !this.DataItem.CanGetFrequencyValues(SamplingMode.OrderTracked))
            {
                this.OrderTrackedFrequencyValues = new float[0];
                return;
            }

            this.OrderTrackedFrequencyValues = SpectrumSeriesHelper.GetOrdersValues(this.DataItem);
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Builds baseline amplitudes point by point from BaselineItem, whose stored values carry their
    /// own unit and rectifier. The pointer walk reads PointCount entries, so
    /// BaselineItem.AmplitudeValues must hold at least that many.
    /// </summary>
    private void InitializeBaselineAmplitudeValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            if (this.BaselineItem == null)
            {
                this._amplitudeBaselineValues = new float[0];
                this._amplitudeBaselineFsdValues = new float[0];
                return;
            }

            var count = this.BaselineItem.PointCount;
            this._amplitudeBaselineValues = new float[count];
            this._amplitudeBaselineFsdValues = new float[count];

            var dimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];
            var displayUnit = this.BaselineItem.AmplitudeUnit;
            var displayRectifier = this.BaselineItem.AmplitudeRectifier;
            var modeRectifier = this.DataEntity.MeasuredDataRectifier;

            // The fixed blocks pin the three arrays so their addresses stay valid while the
            // pointers advance through them.
            unsafe
            {
                fixed (float* p = &this.BaselineItem.AmplitudeValues[0])
                {
                    fixed (float* pBaselineValues = &this._amplitudeBaselineValues[0])
                    {
                        fixed (float* pBaselineFsdValues = &this._amplitudeBaselineFsdValues[0])
                        {
                            var programValues = p;
                            var baselineValuesAddress = pBaselineValues;
                            var baselineFsdValuesAddress = pBaselineFsdValues;

                            for (var i = 0; i < count; i++)
                            {
                                // ConvertToReference undoes the unit the baseline was stored in.
                                // The dimension then converts the reference value from the
                                // baseline's rectifier into the current display form.
                                var value = displayUnit.ConvertToReference(*programValues++);
                                *baselineValuesAddress++ = dimension.ConvertValue(value, displayRectifier);

                                // For the FSD copy, the reference value is first moved to the
                                // entity's measured-data rectifier when both rectifiers are known;
                                // if either is null, it is used as is. ComputeFsdValueFromRawValue
                                // then turns it into FSD.
                                if (displayRectifier != null && modeRectifier != null)
                                {
                                    value = displayRectifier.ConvertTo(modeRectifier, value);
                                }
                                *baselineFsdValuesAddress++ = dimension.ComputeFsdValueFromRawValue(value);
                            }
                        }
                    }
                }
            }
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Throws while _amplitudeBaselineValues is null, which forces a call after
    /// InitializeBaselineAmplitudeValues. The decibel conversion uses the current DataItem and the
    /// Amplitude dimension's manual reference level.
    /// </summary>
    public void InitializeBaselineDecibelAmplitudeValues()
    {
        if (this._amplitudeBaselineValues == null)
        {
            throw new NotSupportedException("Initialization of this calculated list has to be done after the initialisation of the list used.");
        }

        var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];

        SpectrumSeriesHelper.GetDecibelValues(
            this.DataItem,
            this._amplitudeBaselineValues,
            amplitudeDimension.DecibelsManualReferenceLevel,
            out this._decibelAmplitudeBaselineValues);
    }

    /// <summary>
    /// FSD counterpart with the same ordering guard, reading _amplitudeBaselineFsdValues.
    /// </summary>
    public void InitializeBaselineDecibelAmplitudeFsdValues()
    {
        if (this._amplitudeBaselineFsdValues == null)
        {
            throw new NotSupportedException("Initialization of this calculated list has to be done after the initialisation of the list used.");
        }

        var amplitudeDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Amplitude];

        SpectrumSeriesHelper.GetDecibelValues(
            this.DataItem,
            this._amplitudeBaselineFsdValues,
            amplitudeDimension.DecibelsManualReferenceLevel,
            out this._decibelAmplitudeBaselineFsdValues);
    }

    /// <summary>
    /// A baseline yields a frequency axis when its sampling settings are fixed-frequency or it
    /// carries a positive speed; otherwise the array is empty. Values go from reference units into
    /// the Frequency dimension's unit.
    /// </summary>
    private void InitializeBaselineFrequencyValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            var dimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Frequency];
            this._fixedFrequencyBaselineValues = this.BaselineItem != null &&
                                                 ((this.BaselineItem.SamplingSettings != null &&
                                                   this.BaselineItem.SamplingSettings.Mode ==
                                                   SamplingMode.FixedFrequency) ||
                                                  (this.BaselineItem.SpeedValue != null &&
                                                   this.BaselineItem.SpeedValue.Value > 0))
                                                    ? this.BaselineItem.GetFrequencyValues(SamplingMode.FixedFrequency)
                                                          .Select(dimension.Unit.ConvertFromReference)
                                                          .ToArray()
                                                    : new float[0];
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Same condition with the order-tracked mode. The order values are copied as returned, with no
    /// unit conversion.
    /// </summary>
    private void InitializeBaselineOrdersValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            this._orderTrackedFrequencyBaselineValues = this.BaselineItem != null &&
                                                        ((this.BaselineItem.SamplingSettings != null &&
                                                          this.BaselineItem.SamplingSettings.Mode ==
                                                          SamplingMode.OrderTracked) ||
                                                         (this.BaselineItem.SpeedValue != null &&
                                                          this.BaselineItem.SpeedValue.Value > 0))
                                                            ? this.BaselineItem.GetFrequencyValues(
                                                                    SamplingMode.OrderTracked)
                                                                  .ToArray()
                                                            : new float[0];
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Fills the current phase arrays from the data item through SpectrumSeriesHelper, using the
    /// Phase dimension's settings.
    /// </summary>
    private void InitializePhaseValues()
    {
        this.Lock.EnterWriteLock();

        try
        {
            // All four conditions must hold. Otherwise the method returns early with empty
            // phase arrays.
            if (this.DataItem == null || !this.DataItem.HasPhase || !this.DataItem.HasMeasurement ||
                !this.DataEntity.HasPhase)
            {
                this._phaseValues = new float[0];
                this._phaseFsdValues = new float[0];
                return;
            }

            // This cast needs the Phase dimension, which InitializeSeriesDimensions adds only when
            // DataEntity.HasPhase; the guard above checks that flag first.
            var phaseDimension = (SeriesDimensionFloat)this.SeriesDimensions[SeriesDimensionType.Phase];

            SpectrumSeriesHelper.GetPhaseValues(
                this.DataItem,
                phaseDimension,
                out this._phaseValues,
                out this._phaseFsdValues);
        }
        finally
        {
            this.Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Builds the baseline phase arrays the same way InitializeBaselineAmplitudeValues builds
    /// amplitudes, but takes no lock of its own. A missing baseline, missing phase data or a
    /// missing Phase dimension leaves both arrays empty.
    /// </summary>
    private void InitializeBaselinePhaseValues()
    {
        if (this.BaselineItem == null || this.BaselineItem.PhaseValues == null || this.BaselineItem.PhaseValues.Length == 0 || !this.SeriesDimensions.TryGetValue(
                SeriesDimensionType.Phase,
                out ISeriesDimension seriesDimension))
        {
            this._phaseBaselineValues = new float[0];
            this._phaseBaselineFsdValues = new float[0];
            return;
        }

        // The count comes from PointCount, so BaselineItem.PhaseValues must hold at least that
        // many entries for the pointer walk.
        var count = this.BaselineItem.PointCount;

        this._phaseBaselineValues = new float[count];
        this._phaseBaselineFsdValues = new float[count];

        var dimension = (SeriesDimensionFloat)seriesDimension;
        // SeriesHelper.ComputeFsdValue is given the Phase dimension's full display range bounds,
        // read once here, instead of a dimension method as for amplitude.
        var minDisplayValue = dimension.FullDisplayRange.Min;
        var maxDisplayValue = dimension.FullDisplayRange.Max;
        var displayUnit = this.BaselineItem.PhaseUnit;
        var displayRectifier = this.BaselineItem.PhaseRectifier;
        var modeRectifier = this.DataEntity.PhaseMeasuredDataRectifier;

        unsafe
        {
            fixed (float* p = &this.BaselineItem.PhaseValues[0])
            {
                fixed (float* pBaselineValues = &this._phaseBaselineValues[0])
                {
                    fixed (float* pBaselineFsdValues = &this._phaseBaselineFsdValues[0])
                    {
                        var programValues = p;
                        var baselineValuesAddress = pBaselineValues;
                        var baselineFsdValuesAddress = pBaselineFsdValues;

                        for (var i = 0; i < count; i++)
                        {
                            var value = displayUnit.ConvertToReference(*programValues++);
                            *baselineValuesAddress++ = dimension.ConvertValue(value, displayRectifier);

                            // As for amplitude, the FSD value is taken after moving to the
                            // measured-data phase rectifier when both rectifiers are known.
                            if (displayRectifier != null && modeRectifier != null)
                            {
                                value = displayRectifier.ConvertTo(modeRectifier, value);
                            }
                            *baselineFsdValuesAddress++ = SeriesHelper.ComputeFsdValue(
                                value,
                                minDisplayValue,
                                maxDisplayValue);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The current amplitude minus the baseline amplitude at the index; for example, 3.2 against
    /// 2.5 gives 0.7. Gives NaN when there is no baseline, when the base dimension is neither
    /// Frequency nor Orders, when CanDisplayBaselineDeviation rejects the matching sampling mode,
    /// or when either value is missing at the index.
    /// </summary>
    private bool GetAmplitudeBaselineDeviationValue(
        double index,
        ISeriesDimensionFloat amplitudeDimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.BaselineItem == null)
            {
                value = float.NaN;
                return false;
            }

            if ((Equals(baseDimension.DimensionType, SeriesDimensionType.Frequency) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.FixedFrequency)) ||
                (Equals(baseDimension.DimensionType, SeriesDimensionType.Orders) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.OrderTracked)))
            {
                if (!this.GetAmplitude(index, out float amplitude))
                {
                    value = float.NaN;
                    return false;
                }

                if (this.GetBaselineValue(index, amplitudeDimension, out float baselineAmplitude))
                {
                    value = amplitude - baselineAmplitude;
                    return true;
                }
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Same rule for phase, with the current phase read directly from _phaseValues; for example, 40
    /// against 25 gives 15.
    /// </summary>
    private bool GetPhaseBaselineDeviationValue(
        double index,
        ISeriesDimensionFloat phaseDimension,
        ISeriesDimension baseDimension,
        out float value)
    {
        this.Lock.EnterReadLock();

        try
        {
            if (this.BaselineItem == null)
            {
                value = float.NaN;
                return false;
            }

            if ((Equals(baseDimension.DimensionType, SeriesDimensionType.Frequency) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.FixedFrequency)) ||
                (Equals(baseDimension.DimensionType, SeriesDimensionType.Orders) &&
                 this.CanDisplayBaselineDeviation(SamplingMode.OrderTracked)))
            {
                if (!SeriesHelper.GetValueFromIndex(index, this._phaseValues, out float phase))
                {
                    value = float.NaN;
                    return false;
                }

                if (this.GetBaselineValue(index, phaseDimension, out float baselinePhase))
                {
                    value = phase - baselinePhase;
                    return true;
                }
            }

            value = float.NaN;
            return false;
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Searches _phaseValues for the cursor value through SeriesHelper.GetIndexFromArray and
    /// returns its IndexMode and index unchanged.
    /// </summary>
    private IndexMode GetIndexFromPhase(float value, out double index)
    {
        this.Lock.EnterReadLock();

        try
        {
            return SeriesHelper.GetIndexFromArray(value, this._phaseValues, out index, false);
        }
        finally
        {
            this.Lock.ExitReadLock();
        }
    }
}
