/*
 * Finds the points whose baseline deviation amplitude is lowest and highest, counting only points
 * that lie inside every given dimension range. The whole scan runs inside one
 * BeginReadOperation/EndReadOperation pair, and the finally block releases it even when a check
 * throws.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public static class BaselineSeriesExtensions
    {
        public static bool TryGetIndexOfMinMaxDeviationAmplitudeInRange(this IBaselineSeries baselineSeries, IEnumerable<ISeriesDimensionRange> dimensionRanges, ISeriesDimension baseDimension, out int indexOfMin, out int indexOfMax)
        {
            baselineSeries.BeginReadOperation();
            try
            {
                indexOfMin = -1;
                indexOfMax = -1;
                float minValue = float.NaN;
                float maxValue = float.NaN;
                for (int index = 0; index < baselineSeries.PointCount; index++)
                {
                    if (
                        dimensionRanges.All(r => baselineSeries.IsValueAtIndexInSeriesDimensionRange(index, r))
                        && baselineSeries.TryGetBaselineDeviationAmplitude(index, baseDimension, out float value)
                        )
                    {
                        // Strict comparisons keep the first index on ties, so deviations [3, -2,
                        // 5, -2] give indexOfMin 1 and indexOfMax 2. An empty range list lets
                        // every point through, because All on an empty sequence is true.
                        if ((float.IsNaN(minValue) || value < minValue))
                        {
                            minValue = value;
                            indexOfMin = index;
                        }
                        if ((float.IsNaN(maxValue) || value > maxValue))
                        {
                            maxValue = value;
                            indexOfMax = index;
                        }
                    }
                }
                return indexOfMin != -1 && indexOfMax != -1;
            }
            finally
            {
                baselineSeries.EndReadOperation();
            }
        }
    }
}
