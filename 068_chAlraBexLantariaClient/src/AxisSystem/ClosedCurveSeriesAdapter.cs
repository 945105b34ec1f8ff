using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

/// <summary>
/// Adapts a closed, circular series to a curve that is interpolated up to about 360 points, and can
/// reorder the pole and amplitude values by ascending pole when the base dimension is Pole.
/// </summary>
public class ClosedCurveSeriesAdapter : InterpolatedCurveSeriesAdapter
{
    private readonly IClosedSeries m_series;
    private readonly SeriesDimensionType m_baseSeriesDimensionType;

    /// <summary>
    /// Filled by ReorderValues, so the pole index conversions only work after GetValues or
    /// GetFsdValues has run for a pole or amplitude dimension.
    /// </summary>
    private List<int> m_poleIndexMap;

    public ClosedCurveSeriesAdapter(IClosedSeries series, SeriesDimensionType baseSeriesDimensionType)
        : base(series)
    {
        m_series = series;

        m_baseSeriesDimensionType = baseSeriesDimensionType;
    }

    /// <summary>
    /// Get the curve index in the (possible) interpolated curve for the given series index.
    /// </summary>
    /// <param name="seriesIndex">Index in the series</param>
    /// <returns>Index in the curve</returns>
    /// <remarks>
    /// When the closed series is not interpolated, the curve index will be exactly the same as the series index.
    /// With an interpolated series the curve index will not be the same as the series index unless
    /// the counter reach an amount of round loop.
    /// </remarks>
    public override double GetCurveIndex(double seriesIndex)
    {
        if (seriesIndex.Equals(double.NaN))
        {
            return double.NaN;
        }

        // if index is negative we need to find the equivalent index
        if (seriesIndex < 0)
        {
            // Maps a negative index back from the end, so -1 becomes PointCount - 1.
            seriesIndex = m_series.PointCount - 1 + (1 + seriesIndex);
        }

        // For example, with 90 points each series index spans 4 curve points, so series index 2.5
        // becomes curve index 10.
        double curveIndex = seriesIndex * GetPointPerIndex();

        if (m_baseSeriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            // we now need to convert the established curve index into an index based on the base dimension
            if (!TryConvertCurveIndexToCurvePoleIndex(curveIndex, out double poleIndex))
            {
                return double.NaN;
            }

            return poleIndex;
        }

        // Wraps the index around the closed curve, whose last point repeats the first.
        return curveIndex % (PointCount - 1);
    }

    /// <summary>
    /// Get the series index for the given curve index.
    /// </summary>
    /// <param name="curveIndex">Index in the (possible) interpolated curve</param>
    /// <param name="seriesIndex">Index in the series</param>
    /// <returns><c>True</c> if the index has been retrieved</returns>
    /// <remarks>
    /// When the series is not in an interpolated mode, the series index will be the closet value, when the
    /// the series is interpolated the series index will exactly match the curve index.
    /// </remarks>
    public override bool TryGetSeriesIndex(double curveIndex, out double seriesIndex)
    {
        if (curveIndex.Equals(double.NaN))
        {
            seriesIndex = double.NaN;
            return false;
        }

        double seriesDimensionCurveIndex = curveIndex;

        if (m_baseSeriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            if (!ConvertCurvePoleIndexToCurveIndex(curveIndex, out seriesDimensionCurveIndex))
            {
                seriesIndex = double.NaN;
                return false;
            }
        }

        // Reverses GetCurveIndex, so with 4 points per index, curve index 10 gives series index
        // 2.5.
        seriesIndex = seriesDimensionCurveIndex / GetPointPerIndex();

        return true;
    }

    public override T[] GetValues<T>(ISeriesDimension seriesDimension)
    {
        if (m_baseSeriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole) ||
                seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                ISeriesDimension amplitudeSeriesDimension = Series[SeriesDimensionType.Amplitude];
                ISeriesDimension poleSeriesDimension = Series[SeriesDimensionType.Pole];

                float[] amplitudeValues = base.GetValues<float>(amplitudeSeriesDimension);
                float[] poleValues = base.GetValues<float>(poleSeriesDimension);

                // The amplitudes must be reordered together with the poles so that each amplitude
                // stays paired with its own pole.
                return ReorderValues(seriesDimension, poleValues, amplitudeValues).Cast<T>().ToArray();
            }
        }
        return base.GetValues<T>(seriesDimension);
    }

    public override float[] GetFsdValues(ISeriesDimension seriesDimension)
    {
        if (m_baseSeriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole) ||
                seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                ISeriesDimension amplitudeSeriesDimension = Series[SeriesDimensionType.Amplitude];
                ISeriesDimension poleSeriesDimension = Series[SeriesDimensionType.Pole];

                float[] amplitudeValues = base.GetFsdValues(amplitudeSeriesDimension);
                // The poles are always taken as raw values, even for the FSD request, because only
                // the amplitudes are scaled.
                float[] poleValues = base.GetValues<float>(poleSeriesDimension);

                return ReorderValues(seriesDimension, poleValues, amplitudeValues);
            }
        }

        return base.GetFsdValues(seriesDimension);
    }

    /// <summary>
    /// Returns how many curve points each series index is spread over so the curve has about 360
    /// points. For example, 100 points gives floor(3.6) = 3, so the curve has 300 points. Zero
    /// points, or 360 and more, gives 1, which means no interpolation.
    /// </summary>
    protected override int GetPointPerIndex()
    {
        int dataPointCount = DataLimitation == null ? m_series.PointCount : DataLimitation.PointCount;

        if (dataPointCount >= 360 || dataPointCount == 0)
            return 1;
        else
            return (int)Math.Floor(360.0 / dataPointCount);
    }

    protected override T[] GetGenericValues<T>(ISeriesDimension seriesDimension,
        Func<ISeriesDimension, T[]> getAllValuesMethod, Func<double, ISeriesDimension, T> getSingleValue,
        Func<double, ISeriesDimension, int, int, T> getSingleValueWithIndexLimits)
    {
        // With one point per index the values are returned unchanged.
        int pointPerIndex = GetPointPerIndex();
        if (pointPerIndex == 1)
            return getAllValuesMethod(seriesDimension);

        int dataPointCount = DataLimitation == null ? m_series.PointCount : DataLimitation.PointCount;
        double step = 1.0 / pointPerIndex;
        // Inserts pointPerIndex - 1 interpolated samples after each data point. For example, with
        // a step of 0.25 the positions are i, i+0.25, i+0.5 and i+0.75.
        T[] retValues = new T[dataPointCount * pointPerIndex];
        int index = 0;
        for (int i = 0; i < dataPointCount; i++)
        {
            for (int j = 0; j < pointPerIndex; j++)
            {
                retValues[index++] = getSingleValue(i + j * step, seriesDimension);
            }
        }
        return retValues;
    }

    private float[] ReorderValues(ISeriesDimension seriesDimension, float[] poleValues, float[] amplitudeValues)
    {
        // Also rebuilds m_poleIndexMap, which the index conversions below depend on.
        PoleValueOrdering.ReorderPoleAndAmplitudeValues(true, poleValues, amplitudeValues, out float[] polesInAscendingOrder, out float[] amplitudesInPoleOrder, out m_poleIndexMap);

        if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
        {
            return amplitudesInPoleOrder;
        }
        else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole))
        {
            return polesInAscendingOrder;
        }
        else
        {
            throw new NotSupportedException(string.Format("Unsupported dimension"));
        }
    }

    private bool TryConvertCurveIndexToCurvePoleIndex(double curveIndex, out double poleIndex)
    {
        // This closed series is not interpolated so the curve and series have the same indexes
        int seriesIndex = (int)curveIndex;

        // Looks up where this series index ended up after the values were sorted by pole.
        int poleArrayIndex = m_poleIndexMap.IndexOf(seriesIndex);
        if (poleArrayIndex == -1)
        {
            // No index found
            poleIndex = double.NaN;

            return false;
        }

        if (ch.AlraBex.Lantaria.DoubleExtension.HasDecimals(curveIndex))
        {
            // We're outside the rounded value and need to interpolate it
            int closestIndex;
            // At the highest index the circular series wraps, so the next neighbour is the lowest
            // index.
            if (seriesIndex == m_poleIndexMap.Max())
            {
                // The seriesIndex is equal to the max value of the series we need to round it to the lowest value of the series
                // at it's the the next index in a circular series
                closestIndex = m_poleIndexMap.Min();
            }
            else
            {
                // We need to see what series index are up. If it's not found we are finish as the index we checked before was the min index
                // making us finish before looking going to the next index.
                closestIndex = seriesIndex + 1;
            }

            int closestPoleArrayIndex = m_poleIndexMap.IndexOf(closestIndex);

            if (closestPoleArrayIndex == -1)
            {
                // No index found
                poleIndex = double.NaN;

                return false;
            }

            // Interpolates between the two pole positions on the circle, which ranges from 0 to
            // the number of mapped indexes.
            poleIndex = LantariaMath.InterpolateCircular(
                (float)curveIndex, seriesIndex, closestIndex, poleArrayIndex, closestPoleArrayIndex, 0, m_poleIndexMap.Count);
        }
        else
        {
            // We're on the rounded value of the curve index
            poleIndex = poleArrayIndex;
        }

        return true;
    }

    private bool ConvertCurvePoleIndexToCurveIndex(double poleIndex, out double curveIndex)
    {
        // This closed series is not interpolated so the curve and series have the same indexes
        int seriesIndex = (int)poleIndex;

        // A fractional pole index is interpolated between two neighbouring entries of the map.
        if (poleIndex.HasDecimals())
        {
            // They'are a decimal to the index so we need to found the correct index.

            if (m_poleIndexMap[seriesIndex] == m_poleIndexMap.Max())
            {
                // Moves past the entry that holds the highest series index so that the
                // interpolation uses the following pair of entries.
                seriesIndex++;
            }

            int closestIndex = seriesIndex + 1;

            double closestIndexAsDouble = m_poleIndexMap[seriesIndex % m_poleIndexMap.Count];
            double closestIndexAsDoubleClosest = m_poleIndexMap[closestIndex % m_poleIndexMap.Count];

            curveIndex =
                LantariaMath.Interpolate(poleIndex, seriesIndex, closestIndex,
                    closestIndexAsDouble, closestIndexAsDoubleClosest);
        }
        else
        {
            // We're on the rounded value of the curve index
            curveIndex = m_poleIndexMap[seriesIndex];
        }

        return true;
    }
}
