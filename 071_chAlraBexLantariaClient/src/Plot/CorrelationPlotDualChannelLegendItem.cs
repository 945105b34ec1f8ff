/*
 * Builds the legend text for one series on a correlation plot that pairs two channels, taking
 * speed, state, probe location and decimation details from the Y channel. The main-cursor and
 * timestamp entries read the series inside BeginReadOperation and EndReadOperation pairs, and the
 * finally blocks release them even when formatting throws. Several entries reach the plot model by
 * casting it to CorrelationPlotModel, so the item only works on such a plot. The delta and
 * cursor-difference entries stay empty.
 */
using System;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class CorrelationPlotDualChannelLegendItem : StandardPlotLegendItem
    {
        /// <summary>
        /// Kept as ISeries1Index, the typed form of the series also given to the base, so
        /// single-index cursor lookups can run on it.
        /// </summary>
        private readonly ISeries1Index m_series;

        public CorrelationPlotDualChannelLegendItem(PlotLegend plotLegend, ISeries1Index series)
            : base(plotLegend, series)
        {
            m_series = series;
            CheckErrors();
        }

        protected override string GetMainCursorInfo()
        {
            // Only a single one-index data cursor has a main position to report. With any other
            // cursor, or with none, the entry is blank.
            if (!(((CorrelationPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is SingleDataCursor1Index))
            {
                return string.Empty;
            }
            m_series.BeginReadOperation();
            try
            {
                IndexMode indexMode;
                // GetMainCursorIndex reports whether the cursor sits on a sample, between two
                // samples or outside the data. The mode decides whether a value can be shown, and
                // it is passed on to the value text.
                var index = GetMainCursorIndex(m_series, out indexMode);
                switch (indexMode)
                {
                    case IndexMode.OutOfRange:
                        return Resources.PlotLegend_NoDataMainCursor;
                    // The on-point and between-points cases produce the same text. The index mode
                    // is handed to GetText, where the value lookup can treat the two cases
                    // differently.
                    case IndexMode.OnDataPoint:
                        return string.Format("Y({0}) @ {1}({2:0.0})", GetText(SeriesDimensionType.Y, index, indexMode), SeriesDimensionType.X, GetText(SeriesDimensionType.X, index, indexMode));
                    case IndexMode.BetweenTwoPoints:
                        return string.Format("Y({0}) @ {1}({2:0.0})", GetText(SeriesDimensionType.Y, index, indexMode), SeriesDimensionType.X, GetText(SeriesDimensionType.X, index, indexMode));
                    default:
                        throw new NotSupportedException(string.Format("Index mode not supported \"{0}\"", indexMode));
                }
            }
            finally
            {
                m_series.EndReadOperation();
            }
        }

        protected override string GetRotationSpeed()
        {
            var plot = (CorrelationPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
            var dualChannelCorrelationSeries = m_series as DualChannelCorrelationSeries;
            // Speed comes only from the Y channel of a DualChannelCorrelationSeries, so without
            // one there is nothing to show.
            if (dualChannelCorrelationSeries == null || dualChannelCorrelationSeries.YChannelCorrelationSeries == null)
            {
                return Resources.PlotLegend_NotAvailable;
            }
            // A unit of revolutions per minute is passed only when the trend X dimension is time.
            // For any other X dimension the unit is left null.
            if (!Equals(plot.TrendXDimensionType, SeriesDimensionType.Time))
            {
                return GetRotationSpeed(plot, dualChannelCorrelationSeries.YChannelCorrelationSeries, null, GetCurrentSpeedIndex());
            }

            return GetRotationSpeed(plot, dualChannelCorrelationSeries.YChannelCorrelationSeries, SystemUnitsProvider.Units.RevolutionPerMinute, GetCurrentSpeedIndex());
        }

        protected override System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ILantariaStateItem, bool>> GetState()
        {
            // States come from the Y channel alone. Without it the legend shows an empty state
            // list.
            var dualChannelCorrelationSeries = m_series as DualChannelCorrelationSeries;
            if (dualChannelCorrelationSeries != null && dualChannelCorrelationSeries.YChannelCorrelationSeries != null)
            {
                return GetState(dualChannelCorrelationSeries.YChannelCorrelationSeries);
            }
            return new System.Collections.Generic.KeyValuePair<ILantariaStateItem, bool>[0];
        }

        protected override string GetProbeLocation()
        {
            var dualChannelCorrelationSeries = m_series as DualChannelCorrelationSeries;
            if (dualChannelCorrelationSeries != null && dualChannelCorrelationSeries.YChannelCorrelationSeries != null)
            {
                return GetProbeLocation(dualChannelCorrelationSeries.YChannelCorrelationSeries);
            }
            return string.Empty;
        }

        protected override System.Collections.Generic.IEnumerable<DecimationInformation> GetDecimationInformationForSeriesDataIdentifier(System.Collections.Generic.IEnumerable<DecimationInformation> decimationInformation, ISeriesDataIdentifier seriesDataIdentifier)
        {
            var correlationSeriesDataIdentifier = (CorrelationSeriesDataIdentifier)seriesDataIdentifier;
            if (correlationSeriesDataIdentifier != null)
            {
                // Keeps only the decimation entries for the Y channel with the same sub id. For
                // example, with YId 7 and SubId 2, an entry (7, 2) stays, while (7, 3) and (5, 2)
                // are dropped.
                return decimationInformation.Where(di => (di.DataEntityIdentifier.Id == correlationSeriesDataIdentifier.YId) && (di.DataEntityIdentifier.SubId == correlationSeriesDataIdentifier.SubId));
            }
            throw new NotSupportedException("Bug. Expected a CorrelationSeriesDataIdentifier.");
        }

        protected override string GetTimestamp()
        {
            var plot = (CorrelationPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
            // There are three cases. A single cursor gives the time at the cursor, a dual cursor
            // has no single time to give, and no cursor gives the span of the whole series.
            if (plot.DataCursor is SingleDataCursor)
            {
                m_series.BeginReadOperation();
                try
                {
                    IndexMode indexMode;
                    var index = GetMainCursorIndex(m_series, out indexMode);
                    if (indexMode == IndexMode.OutOfRange)
                    {
                        return Resources.PlotLegend_NoData;
                    }

                    var timeDimension = m_series[SeriesDimensionType.Time];
                    DateTime value;
                    // If the series has no time value at that index, the legend says not available
                    // instead of showing a default DateTime.
                    return m_series.GetValue(index, timeDimension, out value) ? SeriesTextHelper.GetDateTimeText(value, indexMode) : Resources.PlotLegend_NotAvailable;
                }
                finally
                {
                    m_series.EndReadOperation();
                }
            }

            if (plot.DataCursor is DualDataCursor)
            {
                return Resources.PlotLegend_NotAvailable;
            }

            var timeRange = m_series.TimeRange;

            // A missing or invalid range yields an empty entry instead of a range text.
            if (timeRange == null || !timeRange.IsValidOrEmpty)
            {
                return string.Empty;
            }

            return SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max, false);
        }

        /// <summary>
        /// Correlation legends show no delta-cursor or cursor-difference values, so these three
        /// entries return empty strings.
        /// </summary>
        protected override string GetDeltaCursorInfo()
        {
            return string.Empty;
        }

        protected override string GetCursorDiffAmplitude()
        {
            return string.Empty;
        }

        protected override string GetCursorDiffBase()
        {
            return string.Empty;
        }

        private string GetText(SeriesDimensionType seriesDimensionType, double index, IndexMode indexMode)
        {
            // Only X and Y carry values on a correlation plot, so any other dimension is rejected.
            if (!Equals(seriesDimensionType, SeriesDimensionType.X) && !Equals(seriesDimensionType, SeriesDimensionType.Y))
            {
                throw new NotSupportedException(string.Format("The amplitude dimension type \"{0}\" is not supported.", seriesDimensionType));
            }
            var plot = (CorrelationPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
            var floatDimension = m_series[seriesDimensionType] as ISeriesDimensionFloat;
            // A dimension that is not a float dimension has no numeric value to format, so the
            // text is empty.
            if (floatDimension == null)
            {
                return string.Empty;
            }
            var baseDimension = Series[plot.BaseDimensionType];
            var stringBuilder = new StringBuilder();
            // The value text uses the plot's base dimension and slow-roll setting, with a measured
            // baseline and a linear scale.
            stringBuilder.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, floatDimension, baseDimension, ChartSeriesBaselineMode.Measure, plot.ApplySlowRollCompensation, true, true, false, AxisDisplayScale.Linear, 0.0f));
            return stringBuilder.ToString();
        }
    }
}
