/*
 * Turns the visible span of an elapsed-time value axis into an absolute time range, so data points
 * can be requested for that span. The axis values are relative, so they are anchored at the
 * series' beginning of elapsed time. The result is expressed on the Time dimension.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Provides information about data constraint (time range) for having data points
    /// for the proper elapsed time range if the time axis is extended.
    /// </summary>
    public class ElapsedTimeDataConstraintExtractor : IDimensionDataConstraintExtractor
    {
        private const int PRIORITY = 100;

        /// <inheritdoc/>
        public int Priority
        {
            get
            {
                return PRIORITY;
            }
        }

        /// <inheritdoc/>
        public bool CanExtractConstraint(AxisSystem.AxisSystem axisSystem, Axis axis, IDataSeries series)
            => Equals(axis.SeriesDimensionType.DimensionIdentifier, DimensionIdentifier.ElapsedTime) && axis is ValueAxis && series is IStaticDataSeries;

        /// <inheritdoc/>
        public DimensionRangeInformation ExtractConstraint(AxisSystem.AxisSystem axisSystem, Axis axis, IDataSeries series, int resolution)
        {
            var elapsedTimeSeries = (IElapsedTimeSeries)series;
            ValueAxis elapsedTimeAxis = (ValueAxis)axis;
            // The zoomed range is preferred, and an invalid zoom range falls back to the full axis
            // range, so an unzoomed axis still yields bounds.
            IReadOnlyFloatRange elapsedTimeRange = elapsedTimeAxis.ZoomRange;
            if (!elapsedTimeRange.IsValid)
            {
                elapsedTimeRange = elapsedTimeAxis.Range;
            }

            if (elapsedTimeSeries.TryGetBeginningOfElapsedTime(out var startOfElapsedTime))
            {
                // Each bound is converted from the axis unit to the reference unit and added as
                // seconds. For example, a start of 10:00:00 with converted bounds 30 and 90 gives
                // 10:00:30 to 10:01:30.
                return new DimensionRangeInformationTime(
                    DimensionIdentifier.Time, resolution, new TimeRange(
                    startOfElapsedTime.AddSeconds(elapsedTimeAxis.Unit.ConvertToReference(elapsedTimeRange.Min)),
                    startOfElapsedTime.AddSeconds(elapsedTimeAxis.Unit.ConvertToReference(elapsedTimeRange.Max))));
            }
            // Without a known beginning the relative axis values cannot be anchored, so extraction
            // fails instead of returning a range.
            throw new InvalidOperationException(Resources.STR_BEGINNING_OF_ELAPSED_TIME_NOT_FOUND);
        }
    }
}
