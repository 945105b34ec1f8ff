/*
 * Finds the smallest frequency or order resolution among the given spectrum series. It does so
 * only when the axis dimension equals the plot model's X dimension, and it returns whether any
 * resolution was found.
 */
#region ================= U S I N G   S T A T E M E N T S ===================

using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class XDimensionResolutionUtil
    {
        public static bool TryGetMaxResolution(SeriesDimensionType axisSeriesDimensionType, SeriesDimensionType plotModelXDimensionType, IEnumerable<ISpectrumSeries> spectrumSeries,
            out float maxResolution)
        {
            // float.MaxValue serves as a "nothing found" marker; the final return tests whether it
            // was ever lowered.
            maxResolution = float.MaxValue;

            // A null axis dimension or a mismatch skips the loop and returns false, with the out
            // value at float.MaxValue.
            if (axisSeriesDimensionType != null && axisSeriesDimensionType.Equals(plotModelXDimensionType))
            {
                foreach (var serie in spectrumSeries)
                {
                    PhysicalValue resolution = null;

                    // For dimensions other than frequency and orders the resolution stays null, so
                    // that series is skipped.
                    if (axisSeriesDimensionType.Equals(SeriesDimensionType.Frequency))
                    {
                        resolution = serie.GetResolution(SamplingMode.FixedFrequency);
                    }
                    else if (axisSeriesDimensionType.Equals(SeriesDimensionType.Orders))
                    {
                        resolution = serie.GetResolution(SamplingMode.OrderTracked);
                    }

                    // The smallest value wins. For example, series resolutions of 0.5 and 0.25
                    // give 0.25.
                    if (resolution != null && resolution.Value < maxResolution)
                    {
                        maxResolution = resolution.Value;
                    }
                }
            }

            // This also returns false if every resolution found is exactly float.MaxValue, or if
            // there are no series.
            return !maxResolution.Equals(float.MaxValue);
        }
    }
}
