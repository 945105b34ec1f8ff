/*
 * A chart series over hydro waveform data whose base dimension is the pole rather than time or
 * sample. Gap statistics, eccentricity, ellipticity and roundness are read from the base class's
 * current data item under the shared read lock, with a fallback value when there is no data. The
 * constructor requires a hydro processing block, taking its pole numbering direction and building
 * the waveform configuration from the entity. Index navigation for the Pole dimension goes to
 * HydroPoleSeriesUtil, with a flag saying whether pole values increase with the index; other
 * dimensions fall through to the base series. Dimension extractors for pole, angle and amplitude
 * are registered after the base ones.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro;

public sealed class HydroLayerWaveformSeries : WaveformBaseSeries<HydroWaveformDataEntity, IHydroWaveformDataItem>, IHydroWaveformSeries
{
    /// <summary>
    /// Built once in the constructor and returned by both SeriesConfiguration and
    /// WaveformSeriesConfiguration, so the two properties always give the same instance.
    /// </summary>
    private readonly WaveformSeriesConfiguration m_waveformSeriesConfiguration;

    /// <summary>
    /// Taken from the processing block at construction. It is combined with the configuration's
    /// rotation direction to decide which way pole values run along the index.
    /// </summary>
    private readonly RotationDirection m_polesNumerotationDirection;

    public override SeriesDimensionType BaseDimensionType => SeriesDimensionType.Pole;

    public override ISeriesConfiguration SeriesConfiguration => m_waveformSeriesConfiguration;

    public override WaveformSeriesConfiguration WaveformSeriesConfiguration => m_waveformSeriesConfiguration;

    /// <summary>
    /// Each statistic below follows the same pattern. HasData is checked and DataItem is read
    /// inside one read lock, so both see the same data item even if a writer swaps it.
    /// </summary>
    public float MinimumGapValue
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                // NaN rather than zero when there is no data, so a missing value cannot be
                // mistaken for a real zero gap.
                return HasData ? base.DataItem.MinimumGapValue : float.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public int MinimumGapValuePoleNumber
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                // Returns 0 without data. Callers that need to tell absence from a real pole
                // should check HasData or test the matching gap value for NaN.
                return HasData ? base.DataItem.MinimumGapPoleNumber : 0;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public float MinimumGapValueAngle
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.MinimumGapAngle : float.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public float MaximumGapValue
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.MaximumGapValue : float.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public int MaximumGapValuePoleNumber
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.MaximumGapPoleNumber : 0;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public float MaximumGapValueAngle
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.MaximumGapAngle : float.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public float AverageGapValue
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.AverageGapValue : float.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public LantariaPolarValue Eccentricity
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                // Without data this is the default struct value, not a NaN-filled polar value.
                return HasData ? base.DataItem.Eccentricity : default;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public LantariaPolarValue Ellipticity
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.Ellipticity : default;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public float RoundnessValue
    {
        get
        {
            Lock.EnterReadLock();
            try
            {
                return HasData ? base.DataItem.RoundnessValue : float.NaN;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }

    public HydroLayerWaveformSeries(HydroWaveformDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, ch.AlraBex.Lantaria.Client.DataHandling.DataSet.StateItemCollection machineUnitStateItemCollection, DataSettingMode dataSettingMode, DateTime? specificValueTimestamp = null)
        : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
    {
        // The as-cast yields null for any block that is not a HydroProcessingBlockBase, including
        // a null ProcessingBlock, and construction then fails.
        HydroProcessingBlockBase processingBlock = dataEntity.ProcessingBlock as HydroProcessingBlockBase;
        if (processingBlock == null)
        {
            throw new NotSupportedException("Unknown machine type for data entity");
        }
        // Both fields are readonly and are set here, after the base constructor has already run.
        m_polesNumerotationDirection = processingBlock.NumerotationDirection;
        m_waveformSeriesConfiguration = new HydroWaveformSeriesConfiguration(dataEntity);
    }

    public override System.Collections.Generic.IEnumerable<int> GetKeyphasorIndexes(ChartSeriesBaselineMode baselineMode)
    {
        // This series reports no keyphasor positions for any baseline mode; an empty array is
        // returned instead of null.
        return new int[0];
    }

    public override bool IsIndexInRange(double index, double lowerIndexLimit, double upperIndexLimit)
    {
        // When the upper limit is exactly the last index, the accepted range is widened by one on
        // each side. Example: PointCount 48, lower 0, upper 47 accepts indexes from -1.0 to 48.0,
        // while upper 46 uses the base check.
        if (upperIndexLimit.Equals(base.PointCount - 1))
        {
            return index >= lowerIndexLimit - 1.0 && index <= PointCount;
        }
        return base.IsIndexInRange(index, lowerIndexLimit, upperIndexLimit);
    }

    public override bool IsIndexAtBeginning(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
    {
        // Only the Pole dimension is handled here. Every other dimension uses the base behaviour
        // unchanged.
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.IsIndexAtBeginning(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
        }
        // Invalid limits give false before the helper is reached.
        if (!ValidateIndexLimits(lowerIndexLimit, upperIndexLimit))
        {
            return false;
        }
        return HydroPoleSeriesUtil.IsPoleIndexAtBeginning(this, index, lowerIndexLimit, upperIndexLimit);
    }

    public override bool IsIndexAtEnd(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
    {
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.IsIndexAtEnd(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
        }
        if (!ValidateIndexLimits(lowerIndexLimit, upperIndexLimit))
        {
            return false;
        }
        return HydroPoleSeriesUtil.IsPoleIndexAtEnd(this, index, lowerIndexLimit, upperIndexLimit);
    }

    public override bool TryGetBeginningIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double beginningIndex)
    {
        // Set before branching, so a false result from the limit validation still leaves -1.0 in
        // the out value.
        beginningIndex = -1.0;
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            // The base call assigns the out value itself, overwriting the -1.0.
            return base.TryGetBeginningIndex(seriesDimensionType, lowerIndexLimit, upperIndexLimit, out beginningIndex);
        }
        if (!ValidateIndexLimits(lowerIndexLimit, upperIndexLimit))
        {
            return false;
        }
        return HydroPoleSeriesUtil.TryGetBeginningPoleIndex(this, lowerIndexLimit, upperIndexLimit, out beginningIndex);
    }

    public override bool TryGetEndIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double endIndex)
    {
        // As above, -1.0 is what callers see when the limits fail validation.
        endIndex = -1.0;
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.TryGetEndIndex(seriesDimensionType, lowerIndexLimit, upperIndexLimit, out endIndex);
        }
        if (!ValidateIndexLimits(lowerIndexLimit, upperIndexLimit))
        {
            return false;
        }
        return HydroPoleSeriesUtil.TryGetEndPoleIndex(this, lowerIndexLimit, upperIndexLimit, out endIndex);
    }

    public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex)
    {
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.TryGetNextIndex(seriesDimensionType, currentIndex, out nextIndex);
        }
        // Without explicit limits, navigation is bounded by the whole series, index 0 to
        // PointCount - 1. The increasing flag is recomputed on each call from the current
        // configuration's rotation direction and the stored numbering direction.
        return HydroPoleSeriesUtil.TryGetNextPoleIndex(this, HydroMath.ArePolesValuesIncreasing(base.SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, 0.0, base.PointCount - 1, out nextIndex);
    }

    public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex)
    {
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.TryGetNextIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);
        }
        // Limits from the caller go to the helper as given; unlike the beginning and end lookups,
        // ValidateIndexLimits is not called first.
        return HydroPoleSeriesUtil.TryGetNextPoleIndex(this, HydroMath.ArePolesValuesIncreasing(base.SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);
    }

    public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex)
    {
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.TryGetPreviousIndex(seriesDimensionType, currentIndex, out previousIndex);
        }
        // Mirrors the unbounded next-index overload: full range 0 to PointCount - 1 and the same
        // increasing flag, with the helper stepping the other way.
        return HydroPoleSeriesUtil.TryGetPreviousPoleIndex(this, HydroMath.ArePolesValuesIncreasing(base.SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, 0.0, base.PointCount - 1, out previousIndex);
    }

    public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex)
    {
        if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            return base.TryGetPreviousIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
        }
        return HydroPoleSeriesUtil.TryGetPreviousPoleIndex(this, HydroMath.ArePolesValuesIncreasing(base.SeriesConfiguration.RotationDirection, m_polesNumerotationDirection), currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
    }

    protected override void InitializeSeriesDimensions()
    {
        // The base dimensions are set up first, so the three hydro extractors are added after
        // whatever the base registers.
        base.InitializeSeriesDimensions();
        // Each extractor gets this series and the data entity, so pole, angle and amplitude values
        // come from the same source the statistics above use.
        HydroLayerWaveformPoleSeriesDimensionExtractor poleExtractor = new HydroLayerWaveformPoleSeriesDimensionExtractor(this, base.DataEntity);
        HydroLayerWaveformAngleSeriesDimensionExtractor angleExtractor = new HydroLayerWaveformAngleSeriesDimensionExtractor(this, base.DataEntity);
        HydroLayerWaveformAmplitudeSeriesDimensionExtractor amplitudeExtractor = new HydroLayerWaveformAmplitudeSeriesDimensionExtractor(this, base.DataEntity);
        AddSeriesDimensionExtractor(poleExtractor);
        AddSeriesDimensionExtractor(angleExtractor);
        AddSeriesDimensionExtractor(amplitudeExtractor);
    }
}
