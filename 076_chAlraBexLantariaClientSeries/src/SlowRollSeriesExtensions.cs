/*
 * Scans every point of a slow-roll series for the lowest and highest amplitude, read through the
 * given baseline mode, among points inside all given dimension ranges. The scan sits between
 * BeginReadOperation and EndReadOperation, and the end call is in a finally block so it also runs
 * on early return or exception.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public static class SlowRollSeriesExtensions
    {
        public static bool TryGetIndexOfMinMaxSlowRollCompensatedAmplitudeValueInRange(this ISlowRollSeries slowRollSeries, IEnumerable<ISeriesDimensionRange> dimensionRanges, ISeriesDimension baseDimension, ChartSeriesBaselineMode baselineMode, out int indexOfMin, out int indexOfMax)
        {
            slowRollSeries.BeginReadOperation();
            try
            {
                indexOfMin = -1;
                indexOfMax = -1;
                if (!(slowRollSeries[SeriesDimensionType.Amplitude] is ISeriesDimensionFloat amplitudeSeriesDimensionFloat))
                {
                    return false;
                }
                // NaN means no point has been accepted yet, so the first accepted point sets both
                // min and max.
                float minValue = float.NaN, maxValue = float.NaN;
                for (var index = 0; index < slowRollSeries.PointCount; index++)
                {
                    // A point is skipped if it falls outside any range or its baseline value
                    // cannot be read; an empty range list accepts every point.
                    if (!dimensionRanges.All(r => slowRollSeries.IsValueAtIndexInSeriesDimensionRange(index, r)) || !slowRollSeries.GetValueForBaselineMode(index, amplitudeSeriesDimensionFloat, baseDimension, baselineMode, true, out float yValue, false))
                    {
                        continue;
                    }

                    if (float.IsNaN(minValue) || yValue < minValue)
                    {
                        minValue = yValue;
                        indexOfMin = index;
                    }

                    // Equal values keep the earlier index, as the strict comparison for the
                    // minimum does.
                    if (!float.IsNaN(maxValue) && yValue <= maxValue)
                    {
                        continue;
                    }

                    maxValue = yValue;
                    indexOfMax = index;
                }
                // If no point qualified, both indexes stay -1 and the result is false.
                return indexOfMin != -1 && indexOfMax != -1;
            }
            finally
            {
                slowRollSeries.EndReadOperation();
            }
        }
    }
}
