/*
 * Defines the hydro pole-waveform plot series and four hydro-specific series dimension extractors.
 * HydroWaveformSeries requires a hydro processing block. It exposes gap, roundness, eccentricity
 * and ellipticity figures, read under the series read lock. Navigation along the Pole dimension
 * uses pole-specific helpers whose direction depends on the configured rotation direction and the
 * pole numbering direction; every other dimension is passed to the base class. The four extractor
 * classes set whether values increase along rotor-data angle and pole axes and the waveform angle
 * axis, and map between pole values and array indexes over a circular range.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    /// <summary>
    /// This class represent a hydro waveform data series. 
    /// </summary>
    public sealed class HydroWaveformSeries : WaveformBaseSeries<HydroWaveformDataEntity, IHydroWaveformDataItem>, IHydroWaveformSeries 
    {        
        /// <summary>
        /// Built once in the constructor from the data entity. Both SeriesConfiguration and
        /// WaveformSeriesConfiguration return this same object, so the two views never diverge.
        /// </summary>
        private readonly WaveformSeriesConfiguration m_waveformSeriesConfiguration;
        /// <summary>
        /// Pole numbering direction of the hydro processing block, captured at construction. Every
        /// Pole next and previous navigation call combines it with the configuration's
        /// RotationDirection to decide which way pole values run along the array.
        /// </summary>
        private readonly RotationDirection m_polesNumerotationDirection;

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroWaveformSeries" /> class.
        /// </summary>
        /// <param name="dataEntity">The data entity of the series.</param>
        /// <param name="dataProvider">The data provider for the series.</param>
        /// <param name="dataItemCollection">The collection of waveform data items of the series.</param>
        /// <param name="analysisParameterManager">The analysis parameter manager of the series.</param>
        /// <param name="machineUnitStateItemCollection">The unit state item collection of the machine.</param>
        /// <param name="dataSettingMode">The data setting mode of the series.</param>
        /// <param name="specificValueTimestamp">The specific value timestamp of the series or Null if is the series is a live series.</param>
        public HydroWaveformSeries(
            [NotNull] HydroWaveformDataEntity dataEntity,
            IDataEntitySeriesDataIdentifier identifier,
            [NotNull] ISeriesDataProvider dataProvider,
            [NotNull] ISeriesDataItemCollection dataItemCollection, 
            [NotNull] IAnalysisParameterManager analysisParameterManager,
            [NotNull] StateItemCollection machineUnitStateItemCollection,
            DataSettingMode dataSettingMode, 
            DateTime? specificValueTimestamp = null)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
        {
            // The processing block must be a hydro one. Any other type, or a null block, stops
            // construction with NotSupportedException after the base constructor has already run.
            var processingBlock = dataEntity.ProcessingBlock as HydroProcessingBlockBase;
            if (processingBlock == null)
                throw new NotSupportedException("Only hydro machine type is supported.");

            m_polesNumerotationDirection = processingBlock.NumerotationDirection;
            m_waveformSeriesConfiguration = new HydroWaveformSeriesConfiguration(dataEntity);
        }

        /// <inheritdoc/>
        public override SeriesDimensionType BaseDimensionType
        {
            // The series' base axis is the pole number; the navigation overrides below give this
            // dimension its own circular handling.
            get { return SeriesDimensionType.Pole; }
        }

        /// <inheritdoc/>
        public override ISeriesConfiguration SeriesConfiguration
        {
            get { return m_waveformSeriesConfiguration; }
        }

        /// <inheritdoc/>
        public override WaveformSeriesConfiguration WaveformSeriesConfiguration
        {
            get { return m_waveformSeriesConfiguration; }
        }

        /// <inheritdoc/>
        public float MinimumGapValue
        {
            get
            {
                // Each statistic reads DataItem under the shared read lock. The lock is released
                // in finally, so an exception while reading the item cannot leave it held.
                Lock.EnterReadLock();
                try
                {
                    // With no data this returns NaN rather than a number, which keeps an empty
                    // series apart from a real zero gap.
                    return HasData ? DataItem.MinimumGapValue : float.NaN;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public int MinimumGapValuePoleNumber
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // The fallback here is 0, since an int has no NaN.
                    return HasData ? DataItem.MinimumGapPoleNumber : 0;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public float MinimumGapValueAngle
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return HasData ? DataItem.MinimumGapAngle : float.NaN;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public float MaximumGapValue
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return HasData ? DataItem.MaximumGapValue : float.NaN;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public int MaximumGapValuePoleNumber
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return HasData ? DataItem.MaximumGapPoleNumber : 0;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public float MaximumGapValueAngle
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return HasData ? DataItem.MaximumGapAngle : float.NaN;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public float AverageGapValue
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return HasData ? DataItem.AverageGapValue : float.NaN;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public float RoundnessValue
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return HasData ? DataItem.RoundnessValue : float.NaN;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public LantariaPolarValue Eccentricity
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Without data the result is a default-constructed LantariaPolarValue, not a
                    // NaN-filled one.
                    return HasData ? DataItem.Eccentricity : new LantariaPolarValue();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <inheritdoc/>
        public LantariaPolarValue Ellipticity
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Same empty-series fallback as Eccentricity.
                    return HasData ? DataItem.Ellipticity : new LantariaPolarValue();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }       

        /// <inheritdoc/>
        public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex)
        {
            // ArePolesValuesIncreasing combines the configured rotation direction with the pole
            // numbering direction to tell the helper which way the values run. The search spans
            // the whole series, from 0 to PointCount - 1.
            if(seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return this.TryGetNextPoleIndex(HydroMath.ArePolesValuesIncreasing(SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, 0, PointCount - 1, out nextIndex);

            return base.TryGetNextIndex(seriesDimensionType, currentIndex, out nextIndex);
        }

        /// <inheritdoc/>
        public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex)
        {
            // Preset to -1 so a failed limit check still leaves a defined out value. The &&
            // short-circuits, so the pole helper is not called when ValidateIndexLimits is false.
            nextIndex = -1;
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetNextPoleIndex(HydroMath.ArePolesValuesIncreasing(SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);

            return base.TryGetNextIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);
        }

        /// <inheritdoc/>
        public override bool IsIndexAtBeginning(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
        {            
            // Beginning and end checks for poles take no direction flag, unlike next and previous
            // navigation; they only need valid limits.
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.IsPoleIndexAtBeginning(index, lowerIndexLimit, upperIndexLimit);

            return base.IsIndexAtBeginning(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
        }

        /// <inheritdoc/>
        public override bool IsIndexAtEnd(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
        {            
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.IsPoleIndexAtEnd(index, lowerIndexLimit, upperIndexLimit);
            
            return base.IsIndexAtEnd(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
        }

        /// <inheritdoc/>
        public override bool TryGetBeginningIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double beginningIndex)
        {
            // Same pattern as the bounded next lookup: -1 and false when the limits are rejected.
            beginningIndex = -1;
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetBeginningPoleIndex(lowerIndexLimit, upperIndexLimit, out beginningIndex);

            return base.TryGetBeginningIndex(seriesDimensionType, lowerIndexLimit, upperIndexLimit, out beginningIndex);
        }

        /// <inheritdoc/>
        public override bool TryGetEndIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double endIndex)
        {
            endIndex = -1;
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetEndPoleIndex(lowerIndexLimit, upperIndexLimit, out endIndex);

            return base.TryGetEndIndex(seriesDimensionType, lowerIndexLimit, upperIndexLimit, out endIndex);
        }

        /// <inheritdoc/>
        public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex)
        {
            // Mirror of the unbounded TryGetNextIndex. previousIndex needs no preset, because it
            // is passed as out to whichever call runs, and that call must assign it.
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return this.TryGetPreviousPoleIndex(HydroMath.ArePolesValuesIncreasing(SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, 0, PointCount - 1, out previousIndex);

            return base.TryGetPreviousIndex(seriesDimensionType, currentIndex, out previousIndex);
        }

        /// <inheritdoc/>
        public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex)
        {
            // -1 stays in place when the limits fail validation.
            previousIndex = -1;
            if (seriesDimensionType.Equals(SeriesDimensionType.Pole))
                return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetPreviousPoleIndex(HydroMath.ArePolesValuesIncreasing(SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
            
            return base.TryGetPreviousIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
        }

        /// <inheritdoc />
        protected override void InitializeSeriesDimensions()
        {
            // Base dimensions are set up first, then six waveform extractors are registered. The
            // pole extractor is created first but registered fourth, after duration, time and
            // revolutions.
            base.InitializeSeriesDimensions();

            var seriesDimensionExtractor = new HydroWaveformPoleSeriesDimensionExtractor(this, DataEntity);
            var durationSeriesDimensionExtractor = new WaveformDurationSeriesDimensionExtractor(this, DataEntity);
            var timeSeriesDimensionExtractor = new WaveformTimeSeriesDimensionExtractor(this, DataEntity);
            var revolutionsSeriesDimensionExtractor = new WaveformRevolutionsSeriesDimensionExtractor(this, DataEntity);
            var angleSeriesDimensionExtractor = new WaveformAngleSeriesDimensionExtractor(this, DataEntity);
            var amplitudeSeriesDimensionExtractor = new WaveformAmplitudeSeriesDimensionExtractor(this, DataEntity);
            AddSeriesDimensionExtractor(durationSeriesDimensionExtractor);
            AddSeriesDimensionExtractor(timeSeriesDimensionExtractor);
            AddSeriesDimensionExtractor(revolutionsSeriesDimensionExtractor);            
            AddSeriesDimensionExtractor(seriesDimensionExtractor);
            AddSeriesDimensionExtractor(angleSeriesDimensionExtractor);
            AddSeriesDimensionExtractor(amplitudeSeriesDimensionExtractor);
        }
    }

    /// <summary>
    /// Class to handle RotorData Angle SeriesDimension extractor for Hydro machines.
    /// </summary>
    public class HydroLayerRotorDataAngleSeriesDimensionExtractor : RotorDataAngleSeriesDimensionExtractor
    {
        /// <summary>
        /// Read from the rotor data entity in the constructor and combined with the angle
        /// convention in AreValuesIncreasing.
        /// </summary>
        private readonly RotationDirection m_numerotationDirection;

        /// <summary>
        /// Initialize a new instance of the <see cref="HydroLayerRotorDataAngleSeriesDimensionExtractor" /> class.
        /// </summary>
        /// <param name="series">The series associated to the extractor.</param>
        /// <param name="stepCount">The extractor step count.</param>
        /// <param name="dataEntity">The data entity associated to the data item.</param>
        public HydroLayerRotorDataAngleSeriesDimensionExtractor(ISeries1Index series, int stepCount, IDynamicDataEntity dataEntity)
            : base(series, stepCount, dataEntity)
        {            
            // The data entity itself must implement IRotorDataEntity; otherwise construction stops
            // with NotSupportedException.
            var processingBlock = dataEntity as IRotorDataEntity;
            if (processingBlock == null)
                throw new NotSupportedException("Only hydro machine type is supported.");

            m_numerotationDirection = processingBlock.NumerotationDirection;
        }

        /// <inheritdoc/>     
        public override bool AreValuesIncreasing()
        {
            // Values decrease only when the angle convention inverts the rotation sense and poles
            // are numbered counter-clockwise. Not inverted gives true whatever the numbering;
            // inverted with clockwise numbering gives true; inverted with counter-clockwise
            // numbering gives false. The cast requires SeriesDimension to be a
            // SeriesDimensionFloat, or an InvalidCastException is thrown.
            return !((SeriesDimensionFloat)SeriesDimension).AngleConvention.IsRotationSensInverted || m_numerotationDirection != RotationDirection.CounterClockwise;
        }
    }

    /// <summary>
    /// Class to handle RotorData Pole SeriesDimension extractor for Hydro machines.
    /// </summary>
    public class HydroLayerRotorDataPoleSeriesDimensionExtractor : HydroRotorDataPoleSeriesDimensionExtractor
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="HydroLayerRotorDataPoleSeriesDimensionExtractor" /> class.
        /// </summary>
        /// <param name="series">The series associated to the extractor.</param>
        /// <param name="dataEntity">The data entity associated to the data item.</param>
        public HydroLayerRotorDataPoleSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        {

        }

        /// <inheritdoc/>
        public override bool AreValuesIncreasing()
        {
            // Rotor-data pole values are always treated as increasing, whatever the rotation or
            // numbering direction.
            return true;
        }
    }    

    /// <summary>
    /// Class to handle Waveform angle SeriesDimension extractor for Hydro machines.
    /// </summary>
    public class HydroLayerWaveformAngleSeriesDimensionExtractor : WaveformAngleSeriesDimensionExtractor
    {        
        /// <summary>
        /// Return true if angle series values are increasing
        /// </summary>
        protected override bool AreValuesIncreasing
        {
            get
            {
                // Only the angle convention matters here: an inverted rotation sense means
                // decreasing angles. No numbering direction is consulted, unlike the rotor-data
                // angle extractor.
                return !((SeriesDimensionFloat)SeriesDimension).AngleConvention.IsRotationSensInverted;
            }
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="HydroLayerWaveformAngleSeriesDimensionExtractor" /> class.
        /// </summary>
        /// <param name="series">The series associated to the extractor.</param>
        /// <param name="dataEntity">The data entity associated to the data item.</param>
        public HydroLayerWaveformAngleSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        {
            
        }       
    }

    /// <summary>
    /// Class to handle Waveform pole SeriesDimension extractor for Hydro machines.
    /// </summary>
    public class HydroLayerWaveformPoleSeriesDimensionExtractor : HydroWaveformPoleSeriesDimensionExtractor
    {
        /// <summary>
        /// Lower bound of the circular pole range. The upper bound is PoleCount + 0.5, so the range
        /// spans exactly PoleCount units. For 40 poles it runs from 0.5 to 40.5, and each whole
        /// pole number n lies mid-way between n - 0.5 and n + 0.5.
        /// </summary>
        private const float POLE_MIN = 0.5F;

        /// <summary>
        /// Numbering direction read once at construction. It drives the private
        /// AreValuesIncreasing, which is used by both GetValue overloads.
        /// </summary>
        private readonly RotationDirection m_numerotationDirection;

        /// <summary>
        /// Initialize a new instance of the <see cref="HydroLayerWaveformPoleSeriesDimensionExtractor" /> class.
        /// </summary>
        /// <param name="series">The series associated to the extractor.</param>
        /// <param name="dataEntity">The data entity associated to the data item.</param>
        public HydroLayerWaveformPoleSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        {
            // A data entity that is not a HydroWaveformDataEntity stops construction with
            // NotSupportedException.
            var waveformDataEntity = dataEntity as HydroWaveformDataEntity;
            if(waveformDataEntity == null)
                throw  new NotSupportedException("Only hydro machine type is supported.");

            // The direct cast throws InvalidCastException if the processing block is not a
            // HydroProcessingBlockBase.
            m_numerotationDirection = ((HydroProcessingBlockBase)waveformDataEntity.ProcessingBlock).NumerotationDirection;
        }

        /// <inheritdoc/>
        public override IndexMode GetIndex<T>(T value, out double index)
        {
            // Both type checks run on every call. The processing block is checked first, and
            // DataItem.Configuration is read before the item's own type is tested.
            var hydroDataItem = DataItem as IHydroWaveformDataItem;
            var hydroProcessingBlock = DataItem.Configuration.ProcessingBlock as HydroProcessingBlockBase;
            if(hydroProcessingBlock == null)
                throw new NotSupportedException("Only hydro machine type is supported.");
            
            if (hydroDataItem == null)
                throw new NotSupportedException("Only hydro pole waveform is supported.");

            // The search runs on the live Values array, with the direction flag fixed to true.
            // (float)(object)value unboxes, so T must be float at runtime or an
            // InvalidCastException is thrown.
            return Client.Series.SeriesHelper.GetCircularIndexFromArray((float)(object)value, Values, true, POLE_MIN, hydroProcessingBlock.PoleCount + POLE_MIN, out index);
        }

        /// <inheritdoc/>
        public override IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
        {
            // A range covering the whole array skips the copy and uses the full-array overload.
            // Values.Length is read here before the lock is taken.
            if ((beginIndex == 0) && (endIndex == Values.Length - 1))
                return this.GetIndex(value, out index);

            var hydroDataItem = DataItem as IHydroWaveformDataItem;
            var hydroProcessingBlock = DataItem.Configuration.ProcessingBlock as HydroProcessingBlockBase;
            if (hydroProcessingBlock == null)
                throw new NotSupportedException("Only hydro machine type is supported.");

            if (hydroDataItem == null)
                throw new NotSupportedException("Only hydro pole waveform is supported.");

            // The range is inclusive: beginIndex 10 to endIndex 19 gives count 10.
            var count = endIndex - beginIndex + 1;
            float[] values;

            // The limit check and the copy share one read lock, so the slice matches the limits
            // just checked. The search then runs on the copy after the lock is released.
            Lock.EnterReadLock();
            try
            {
                if (!ValidateLimits(beginIndex, endIndex))
                {
                    // Invalid limits give NaN and OutOfRange without any search.
                    index = float.NaN;
                    return IndexMode.OutOfRange;
                }

                values = new float[count];
                Array.Copy(Values, beginIndex, values, 0, count);
            }
            finally
            {
                Lock.ExitReadLock();
            }

            var returnValue = Client.Series.SeriesHelper.GetCircularIndexFromArray((float)(object)value, values, true, POLE_MIN, hydroProcessingBlock.PoleCount + POLE_MIN, out index);
            // The index found is relative to the copy, so beginIndex is added back: a hit at 3.25
            // in a slice starting at 10 becomes 13.25. OutOfRange results keep whatever the helper
            // set.
            if (returnValue != IndexMode.OutOfRange)
                index = index + beginIndex;

            return returnValue;
        }

        /// <inheritdoc/>
        public override bool GetValue<T>(double index, out T value)
        {
            var hydroDataItem = DataItem as IHydroWaveformDataItem;
            var hydroProcessingBlock = DataItem.Configuration.ProcessingBlock as HydroProcessingBlockBase;
            if (hydroProcessingBlock == null)
                throw new NotSupportedException("Only hydro machine type is supported.");

            if (hydroDataItem == null)
                throw new NotSupportedException("Only hydro pole waveform is supported.");

            float returnValue;
            // The direction flag comes from the numbering direction through the private
            // AreValuesIncreasing. value is assigned even when success is false, and then carries
            // whatever the helper output; the cast to T requires T to be float.
            var success = Client.Series.SeriesHelper.GetValueFromCircularIndex(index, Values, AreValuesIncreasing(), POLE_MIN, hydroProcessingBlock.PoleCount + POLE_MIN, out returnValue);
            value = (T)(object) returnValue;

            return success;
        }

        /// <inheritdoc/>
        public override bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
        {
            // A full-array range goes straight to the single-index overload, with no copy and no
            // lock taken here.
            if ((beginIndex == 0) && (endIndex == Values.Length - 1))
                return this.GetValue<T>(index, out value);

            // This overload checks only the processing block type before copying.
            var hydroProcessingBlock = DataItem.Configuration.ProcessingBlock as HydroProcessingBlockBase;
            if (hydroProcessingBlock == null)
                throw new NotSupportedException("Only hydro machine type is supported.");

            var count = endIndex - beginIndex + 1;
            float[] values;

            Lock.EnterReadLock();
            try
            {
                if (!ValidateLimits(beginIndex, endIndex))
                {
                    // Invalid limits give NaN and false without reading any value.
                    value = (T)(object)float.NaN;
                    return false;
                }

                values = new float[count];
                Array.Copy(Values, beginIndex, values, 0, count);
            }
            finally
            {
                Lock.ExitReadLock();
            }

            float returnValue;
            // The absolute index is shifted into the copy: index 13.25 with beginIndex 10 reads
            // position 3.25 of the slice.
            var success = Client.Series.SeriesHelper.GetValueFromCircularIndex(index - beginIndex, values, AreValuesIncreasing(), POLE_MIN, hydroProcessingBlock.PoleCount + POLE_MIN, out returnValue);
            value = (T)(object) returnValue;

            return success;
        }

        private bool AreValuesIncreasing()
        {
            // True only for counter-clockwise numbering; any other direction value gives false.
            return m_numerotationDirection == RotationDirection.CounterClockwise;
        }
    }
}
