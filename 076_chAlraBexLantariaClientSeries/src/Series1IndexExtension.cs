using System;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides extension methods for 1D series supporting baseline calculations and modes.
/// </summary>
/// <remarks>
/// These extensions enable baseline-aware value retrieval for 1D series such as spectrum series,
/// supporting different baseline modes (Measure, Baseline, Deviation) and decibel scaling when
/// applicable. The extensions handle the conversion between actual measured values, baseline values,
/// and deviation calculations.
/// </remarks>
public static class Series1IndexExtension
{
    /// <summary>
    /// Gets the value from the series in the specified dimension, applying baseline logic according to the
    /// baseline mode and index range.
    /// </summary>
    /// <param name="series">The series from which to retrieve the value.</param>
    /// <param name="index">The index within the series.</param>
    /// <param name="beginIndex">The inclusive begin index of the index range.</param>
    /// <param name="endIndex">The inclusive end index of the index range.</param>
    /// <param name="dimension">The dimension in which to retrieve the value.</param>
    /// <param name="baseDimension">The base dimension for baseline and deviation calculations.</param>
    /// <param name="baselineMode">The baseline mode for the value retrieval.</param>
    /// <param name="applySlowRollCompensation"><c>true</c> to apply slow roll compensation to the value if applicable; otherwise, <c>false</c>.</param>
    /// <param name="value">When this method returns, contains the retrieved value.</param>
    /// <param name="useDecibel"><c>true</c> to use decibel values; otherwise, <c>false</c>.</param>
    /// <returns><c>true</c> if a value was found and successfully retrieved; otherwise, <c>false</c>.</returns>
    /// <exception cref="NotSupportedException">Thrown when the baseline mode is not supported.</exception>
    public static bool GetValueForBaselineMode(this ISeries1Index series, double index, int beginIndex, int endIndex, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, ChartSeriesBaselineMode baselineMode, bool applySlowRollCompensation, out float value, bool useDecibel = false)
    {
        // Slow-roll compensation is possible only for series that expose a slow-roll vector.
        ISlowRollSeries slowRollSeries = series as ISlowRollSeries;

        float slowRollAmplitudeValue = 0;
        float slowRollPhaseValue = 0;
        if (applySlowRollCompensation)
        {
            // Compensation is turned off silently for non-slow-roll series, for dimensions other
            // than amplitude or phase, in deviation mode, and when no vector is available. The
            // rest of the method then behaves as uncompensated.
            if (slowRollSeries == null || !dimension.DimensionType.Equals(SeriesDimensionType.Amplitude) && !dimension.DimensionType.Equals(SeriesDimensionType.Phase) || baselineMode.Equals(ChartSeriesBaselineMode.Deviation) || !slowRollSeries.GetSlowRollVector(out slowRollAmplitudeValue, out slowRollPhaseValue))
            {
                applySlowRollCompensation = false;
            }
        }

        switch (baselineMode)
        {
            case ChartSeriesBaselineMode.Measure:
                if (applySlowRollCompensation)
                {
                    // A fractional index is compensated at both neighbouring points first and then
                    // interpolated. For example, index 2.25 interpolates between the compensated
                    // values at 2 and 3. The vector correction is not linear, so interpolating
                    // before compensating would give a different result.
                    if (index.HasDecimals())
                    {
                        // The cast to int truncates toward zero, which gives the lower neighbour
                        // for non-negative indices.
                        int previousIndex = (int)index;
                        int nextIndex = previousIndex + 1;
                        // If either neighbour is missing, the result is NaN and false, for example
                        // at the last point, where nextIndex is past the end.
                        if (!GetSlowRollCompensatedValue(series, previousIndex, slowRollAmplitudeValue, slowRollPhaseValue, dimension.DimensionType, out float previousValue) || !GetSlowRollCompensatedValue(series, nextIndex, slowRollAmplitudeValue, slowRollPhaseValue, dimension.DimensionType, out float nextValue))
                        {
                            value = float.NaN;
                            return false;
                        }
                        value = (float)Common.Configuration.Helpers.LantariaMath.Interpolate(index, previousIndex, nextIndex, previousValue, nextValue);
                        return true;
                    }

                    // The compensated path ignores beginIndex, endIndex and useDecibel.
                    return GetSlowRollCompensatedValue(series, (int)index, slowRollAmplitudeValue, slowRollPhaseValue, dimension.DimensionType, out value);
                }
                else if (!useDecibel)
                {
                    return series.GetValue(index, dimension, beginIndex, endIndex, out value);
                }
                else
                {
                    return series.GetDecibelValue(index, dimension, out value);
                }

            case ChartSeriesBaselineMode.Baseline:
                // Baseline and deviation modes need a series that carries a baseline; otherwise
                // the result is NaN and false.
                IBaselineSeries baselineSeries = series as IBaselineSeries;
                if (baselineSeries == null)
                {
                    value = float.NaN;
                    return false;
                }

                if (applySlowRollCompensation)
                {
                    // Uses the same neighbour interpolation as the measure mode, but on baseline
                    // values.
                    if (index.HasDecimals())
                    {
                        int previousIndex = (int)index;
                        int nextIndex = previousIndex + 1;
                        if (!GetSlowRollCompensatedBaselineValue(baselineSeries, previousIndex, slowRollAmplitudeValue, slowRollPhaseValue, dimension.DimensionType, out float previousValue) || !GetSlowRollCompensatedBaselineValue(baselineSeries, nextIndex, slowRollAmplitudeValue, slowRollPhaseValue, dimension.DimensionType, out float nextValue))
                        {
                            value = float.NaN;
                            return false;
                        }
                        value = (float)Common.Configuration.Helpers.LantariaMath.Interpolate(index, previousIndex, nextIndex, previousValue, nextValue);
                        return true;
                    }

                    return GetSlowRollCompensatedBaselineValue(baselineSeries, (int)index, slowRollAmplitudeValue, slowRollPhaseValue, dimension.DimensionType, out value);
                }
                else if (!useDecibel)
                {
                    return baselineSeries.GetBaselineValue(index, dimension, out value);
                }
                else
                {
                    // The cast throws InvalidCastException if the baseline series does not also
                    // implement IDecibelBaselineSeries.
                    return ((IDecibelBaselineSeries)baselineSeries).GetDecibelBaselineValue(index, dimension, out value);
                }

            case ChartSeriesBaselineMode.Deviation:
                baselineSeries = series as IBaselineSeries;
                if (baselineSeries == null)
                {
                    value = float.NaN;
                    return false;
                }

                // Slow-roll compensation was already turned off above for this mode.
                if (!useDecibel)
                {
                    return baselineSeries.GetBaselineDeviationValue(index, dimension, baseDimension, out value);
                }
                else
                {
                    return ((IDecibelBaselineSeries)baselineSeries).GetDecibelBaselineDeviationValue(index, dimension, baseDimension, out value);
                }

            default:
                throw new NotSupportedException($"The baseline mode `{baselineMode}` is not supported.");
        }
    }

    /// <summary>
    /// Gets the value from the series in the specified dimension, applying baseline logic according to the
    /// baseline mode over the full index range of the series.
    /// </summary>
    /// <param name="series">The series from which to retrieve the value.</param>
    /// <param name="index">The index within the series.</param>
    /// <param name="dimension">The dimension in which to retrieve the value.</param>
    /// <param name="baseDimension">The base dimension for baseline and deviation calculations.</param>
    /// <param name="baselineMode">The baseline mode for the value retrieval.</param>
    /// <param name="applySlowRollCompensation"><c>true</c> to apply slow roll compensation to the value if applicable; otherwise, <c>false</c>.</param>
    /// <param name="value">When this method returns, contains the retrieved value.</param>
    /// <param name="useDecibel"><c>true</c> to use decibel values; otherwise, <c>false</c>.</param>
    /// <returns><c>true</c> if a value was found and successfully retrieved; otherwise, <c>false</c>.</returns>
    public static bool GetValueForBaselineMode(this ISeries1Index series, double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, ChartSeriesBaselineMode baselineMode, bool applySlowRollCompensation, out float value, bool useDecibel = false)
    {
        // Uses the full index range, from 0 to PointCount - 1. An empty series gives an end index
        // of -1.
        return GetValueForBaselineMode(series, index, 0, series.PointCount - 1, dimension, baseDimension, baselineMode, applySlowRollCompensation, out value, useDecibel);
    }

    /// <summary>
    /// Gets a slow roll compensated value from the series at the specified index for the specified dimension.
    /// </summary>
    /// <param name="series">The series from which to retrieve the value.</param>
    /// <param name="index">The index within the series.</param>
    /// <param name="slowRollAmplitudeValue">The slow roll amplitude compensation value.</param>
    /// <param name="slowRollPhaseValue">The slow roll phase compensation value.</param>
    /// <param name="dimensionType">The dimension type for which to retrieve the value.</param>
    /// <param name="value">When this method returns, contains the slow roll compensated value of the specified dimension type.</param>
    /// <returns><c>true</c> if the value was successfully retrieved; otherwise, <c>false</c>.</returns>
    private static bool GetSlowRollCompensatedValue(ISeries1Index series, int index, float slowRollAmplitudeValue, float slowRollPhaseValue, SeriesDimensionType dimensionType, out float value)
    {
        // Both amplitude and phase are read even when only one is requested, because compensation
        // subtracts a vector built from both.
        ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];
        ISeriesDimensionFloat phaseDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Phase];
        if (!series.GetValue(index, amplitudeDimension, out float amplitudeValue) || !series.GetValue(index, phaseDimension, out float phaseValue))
        {
            value = float.NaN;
            return false;
        }

        // The phase dimension's unit and rectifier tell the compensation how to interpret the
        // phase angles.
        SeriesHelper.GetSlowRollCompensatedValue(amplitudeValue, phaseValue, slowRollAmplitudeValue, slowRollPhaseValue, phaseDimension.Unit, phaseDimension.Rectifier, out float amplitudeCompensatedValue, out float phaseCompensatedValue);
        if (dimensionType.Equals(SeriesDimensionType.Amplitude))
        {
            value = amplitudeCompensatedValue;
            return true;
        }

        if (dimensionType.Equals(SeriesDimensionType.Phase))
        {
            value = phaseCompensatedValue;
            return true;
        }

        // Any dimension other than amplitude or phase yields NaN and false.
        value = float.NaN;
        return false;
    }

    /// <summary>
    /// Gets a slow roll compensated baseline value from the series at the specified index for the specified
    /// dimension.
    /// </summary>
    /// <param name="series">The series from which to retrieve the baseline value.</param>
    /// <param name="index">The index within the series.</param>
    /// <param name="slowRollAmplitudeValue">The slow roll amplitude compensation value.</param>
    /// <param name="slowRollPhaseValue">The slow roll phase compensation value.</param>
    /// <param name="dimensionType">The dimension type for which to retrieve the baseline value.</param>
    /// <param name="value">When this method returns, contains the slow roll corrected baseline value of the specified dimension type.</param>
    /// <returns><c>true</c> if the value was successfully retrieved; otherwise, <c>false</c>.</returns>
    private static bool GetSlowRollCompensatedBaselineValue(IBaselineSeries series, int index, float slowRollAmplitudeValue, float slowRollPhaseValue, SeriesDimensionType dimensionType, out float value)
    {
        // Same as the measured variant, but both components are read from the baseline values.
        ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];
        ISeriesDimensionFloat phaseDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Phase];
        if (!series.GetBaselineValue(index, amplitudeDimension, out float amplitudeValue) || !series.GetBaselineValue(index, phaseDimension, out float phaseValue))
        {
            value = float.NaN;
            return false;
        }

        SeriesHelper.GetSlowRollCompensatedValue(amplitudeValue, phaseValue, slowRollAmplitudeValue, slowRollPhaseValue, phaseDimension.Unit, phaseDimension.Rectifier, out float amplitudeCompensatedValue, out float phaseCompensatedValue);
        if (dimensionType.Equals(SeriesDimensionType.Amplitude))
        {
            value = amplitudeCompensatedValue;
            return true;
        }

        if (dimensionType.Equals(SeriesDimensionType.Phase))
        {
            value = phaseCompensatedValue;
            return true;
        }

        // Any dimension other than amplitude or phase yields NaN and false.
        value = float.NaN;
        return false;
    }
}
