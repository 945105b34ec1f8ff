/*
 * Supplies one legend row for a corbit series, reading the timestamp and the X/Y cursor values
 * through the plot model's data cursor. When that cursor holds two indexes, both the series index
 * and the key index are resolved for this series and merged into one index mode. That mode decides
 * between no-data text, plain text and the approximate form with the cursor indicator. Without
 * such a cursor the timestamp falls back to the series time range and the cursor info is empty.
 * Delta-cursor and difference texts are always empty.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorbitPlotLegendItem : StandardPlotLegendItem
    {
        private const string DIMENSION_SEPARATOR = " | ";
        private readonly CorbitSeries m_series;
        private readonly CorbitPlotModel m_plotModel;

        public CorbitPlotLegendItem(PlotLegend plotLegend, CorbitSeries series)
            : base(plotLegend, series)
        {
            m_series = series;
            // The view model's PlotModel is cast through object to CorbitPlotModel, so any other
            // model type throws here.
            m_plotModel = (CorbitPlotModel)(object)plotLegend.Plot.PlotViewModel.PlotModel;

            CheckErrors();
        }

        protected override string GetTimestamp()
        {
            // Type pattern: only a SingleDataCursor2Indexes cursor yields a point timestamp. Any
            // other cursor, including null, falls through to the series time range text.
            switch (m_plotModel.DataCursor)
            {
                case SingleDataCursor2Indexes dataCursor:
                    dataCursor.GetIndexesForSeries(m_series, out double index, out IndexMode indexMode, out double indexKey, out IndexMode indexModeKey);
                    var combinedIndexMode = IndexModeExtension.GetCombinedIndexMode(indexMode, indexModeKey);
                    switch (combinedIndexMode)
                    {
                        case IndexMode.OutOfRange:
                            return Properties.Resources.PlotLegend_NoData;
                        case IndexMode.OnDataPoint:
                            return GetTimestampText(index, indexKey, indexMode, indexModeKey);
                        case IndexMode.BetweenTwoPoints:
                            return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_ApproxAbbreviation + GetTimestampText(index, indexKey, indexMode, indexModeKey) + global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MainCursorIndicator;
                        default:
                            throw new System.NotSupportedException($"Unknown index mode {combinedIndexMode}.");
                    }
                default:
                    {
                        var timeRange = m_series.TimeRange;
                        // This check requires IsValid rather than IsValidOrEmpty, and it reports
                        // not-available instead of an empty string.
                        if (timeRange == null || !timeRange.IsValid)
                        {
                            return Properties.Resources.PlotLegend_NotAvailable;
                        }

                        return SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max);
                    }
            }
        }

        protected override string GetMainCursorInfo()
        {
            var dataCursor = m_plotModel.DataCursor as SingleDataCursor2Indexes;
            if (dataCursor is null)
            {
                return string.Empty;
            }

            dataCursor.GetIndexesForSeries(m_series, out double index, out IndexMode indexMode, out double indexKey, out IndexMode indexModeKey);
            var combinedIndexMode = IndexModeExtension.GetCombinedIndexMode(indexMode, indexModeKey);

            // An out-of-range combined mode returns here, before the X and Y dimensions are cast
            // and read.
            if (combinedIndexMode == IndexMode.OutOfRange)
            {
                return Properties.Resources.PlotLegend_NoDataMainCursor;
            }

            // These are direct casts, so a series without float X or Y dimensions throws. Both
            // values are formatted with the X dimension's unit and decimal places.
            var dimensionX = (ISeriesDimensionFloat)m_series[SeriesDimensionType.X];
            var dimensionY = (ISeriesDimensionFloat)m_series[SeriesDimensionType.Y];

            // Both X and Y must be readable at the index pair. If either read fails, the
            // not-available text is returned.
            if (!m_series.GetValue(index, indexKey, dimensionX, out float xValue) ||
                !m_series.GetValue(index, indexKey, dimensionY, out float yValue))
            {
                return Properties.Resources.PlotLegend_NotAvailable;
            }

            var orbitCursorInfoString = PlotLegendHelper.GetOrbitCursorInfo(xValue, yValue, dimensionX.Unit, dimensionX.DecimalPlaces, DIMENSION_SEPARATOR);

            switch (combinedIndexMode)
            {
                case IndexMode.OutOfRange:
                    return Properties.Resources.PlotLegend_NoDataMainCursor;
                case IndexMode.OnDataPoint:
                    return orbitCursorInfoString;
                case IndexMode.BetweenTwoPoints:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_ApproxAbbreviation + orbitCursorInfoString + global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MainCursorIndicator;
                default:
                    throw new System.NotSupportedException($"Unknown index mode {combinedIndexMode}.");
            }
        }

        protected override string GetDeltaCursorInfo() { return string.Empty; }

        protected override string GetCursorDiffAmplitude() { return string.Empty; }
        protected override string GetCursorDiffBase() { return string.Empty; }

        /// <summary>
        /// A revolutions-per-minute unit is passed only when the model's X dimension type is time.
        /// Otherwise the unit is null.
        /// </summary>
        protected override string GetRotationSpeed()
        {
            if (!(m_plotModel.XDimensionType.Equals(SeriesDimensionType.Time)))
            {
                return GetRotationSpeed(null);
            }
            return GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
        }

        /// <summary>
        /// Returns the timestamp for an index pair. If either index is out of range it returns the
        /// no-data text, and if the time read fails it returns not-available. Otherwise it returns
        /// the text of the time value at the pair.
        /// </summary>
        private string GetTimestampText(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2)
        {
            if (indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange))
            {
                return Properties.Resources.PlotLegend_NoData;
            }

            var timeDimension = (ISeriesDimensionDateTime)m_series[SeriesDimensionType.Time];

            if (!m_series.GetValue(index1, index2, timeDimension, out DateTime timeValue))
            {
                return Properties.Resources.PlotLegend_NotAvailable;
            }

            return timeValue.GetDateTimeText();
        }
    }
}
