/*
 * Builds the time-range constraint for a time axis straight from the span the axis currently
 * shows. It keeps the axis's own dimension identifier, so data is requested for exactly the
 * visible time window.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Provides information about data constraint (time range) for having data points
    /// for the x-axis (time axis if it is extended).
    /// </summary>
    public class TimeDimensionDataConstraintExtractor : IDimensionDataConstraintExtractor
    {
        private const int PRIORITY = 10;

        /// <inheritdoc/>
        public int Priority
        {
            get
            {
                return PRIORITY;
            }
        }

        /// <inheritdoc/>
        public bool CanExtractConstraint(AxisSystem.AxisSystem axisSystem, Axis axis, IDataSeries serie)
        {
            // Only the axis type is checked, and the series is ignored, so every series on a time
            // axis qualifies.
            return axis is TimeAxis;
        }

        /// <inheritdoc/>
        public DimensionRangeInformation ExtractConstraint(AxisSystem.AxisSystem axisSystem, Axis axis, IDataSeries serie, int resolution)
        {
            TimeAxis xAxis = (TimeAxis)axis;
            // A valid zoom range is used, and otherwise the full axis range. The range is passed
            // on as is, with no unit conversion or anchoring.
            IReadOnlyTimeRange timeAxisRange = xAxis.ZoomRange;
            if (!timeAxisRange.IsValid)
            {
                timeAxisRange = xAxis.Range;
            }

            return new DimensionRangeInformationTime(xAxis.SeriesDimensionType.DimensionIdentifier, resolution,
                               timeAxisRange);
        }
    }
}
