/*
 * Keeps one TablePlotRow in step with one measurement set. The constructor subscribes to the
 * measurements' value changes, to each dimension's unit, rectifier and number-format changes, and
 * to each column's caption-mode change. Each trigger rebuilds the affected cell text, stores it in
 * the row and raises RowCellUpdateNeeded so the grid can redraw. Each dimension is paired with
 * exactly one column through MeasurementDataType. Construction fills no values; UpdateAllRowValues
 * does the first full fill, and Dispose removes the subscriptions and blanks the cells.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using ch.AlraBex.Lantaria.Client.Series;
    using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

    /// <summary>
    /// Represents an updater that subscribe to <see cref="SingleDataPlotMeasurements"/> changed events, and update <see cref="TablePlotRow"/>.
    /// Used simplify update and specially used to do updater <see cref="TablePlot"/>.
    /// </summary>
    public class TablePlotMeasurementsValuesUpdater : IDisposable
    {
        /// <summary>
        /// Raised after each cell rebuild with the new text, row and column, and with an empty
        /// string for each dimension's cell during Dispose.
        /// </summary>
        public event EventHandler<TablePlotMeasurementsValuesUpdater, CellUpdateNeededEventArgs> RowCellUpdateNeeded;

        public SingleDataPlotMeasurements Measurements { get; }
        public TablePlotRow Row { get; }
        public IEnumerable<TablePlotColumn> Columns { get; }

        internal TablePlotMeasurementsValuesUpdater(TablePlotRow row, SingleDataPlotMeasurements measurements, IEnumerable<TablePlotColumn> columns)
        {
            Row = row ?? throw new ArgumentNullException(nameof(row));
            Measurements = measurements ?? throw new ArgumentNullException(nameof(measurements));
            Measurements.ValuesChanged += OnMeasurementsValuesChanged;
            Columns = columns ?? throw new ArgumentNullException(nameof(columns));
            // Handling each column's caption-mode change lets a cell switch between "value unit"
            // text and a bare number once the unit moves into the column caption.
            Columns.ForEach(c => c.DisplayUnitAndRectifierInCaptionModified += OnColumnsDisplayUnitAndRectifierInCaptionModified);

            foreach (var plotMeasurementInfo in Measurements.PlotMeasurementDimensions)
            {
                SubscribeToMeasurementInfoEvents(plotMeasurementInfo);
            }
        }

        public void Dispose()
        {
            Measurements.ValuesChanged -= OnMeasurementsValuesChanged;
            Columns.ForEach(c => c.DisplayUnitAndRectifierInCaptionModified -= OnColumnsDisplayUnitAndRectifierInCaptionModified);
            // Each cell is blanked through the event only; Row.SetValue is not called here, so the
            // row keeps its last stored text.
            foreach (var singleDataPlotMeasurementDimension in Measurements.PlotMeasurementDimensions)
            {
                // Single throws InvalidOperationException unless exactly one column has this data
                // type; UpdateCellOfSpecificDimension follows the same rule.
                var columnToModify = Columns.Single(c => c.DataType == singleDataPlotMeasurementDimension.MeasurementDataType);
                NotifyRowCellUpdateNeeded(new CellUpdateNeededEventArgs(string.Empty, Row, columnToModify));
                UnsubscribeToMeasurementInfoEvents(singleDataPlotMeasurementDimension);
            }
        }

        public void UpdateAllRowValues()
        {
            SetRowValues(Measurements);
        }

        /// <summary>
        /// Severity and quality belong to the whole measurement set, so they are copied to every
        /// column; then each dimension's cell is reformatted. The event sender is the Measurements
        /// instance the handler was attached to.
        /// </summary>
        private void SetRowValues(SingleDataPlotMeasurements sender)
        {
            foreach (var column in Columns)
            {
                Row.SetSeverity(column, sender.SeverityLevel);
                Row.SetQuality(column, sender.Quality);
                Row.SetQualityErrors(column, sender.QualityErrors);
            }

            foreach (var singleDataPlotMeasurementDimension in Measurements.PlotMeasurementDimensions)
            {
                UpdateCellOfSpecificDimension(singleDataPlotMeasurementDimension);
            }
        }

        /// <summary>
        /// All five events share one handler, which reformats only the changed dimension's cell.
        /// </summary>
        private void SubscribeToMeasurementInfoEvents(SingleDataPlotMeasurementDimension plotMeasurementDimension)
        {
            plotMeasurementDimension.UnitChanged += OnMeasurementDimensionChanged;
            plotMeasurementDimension.RectifierChanged += OnMeasurementDimensionChanged;
            plotMeasurementDimension.PhysicalQuantityInfoNumberManualFormattingEnabledChanged += OnMeasurementDimensionChanged;
            plotMeasurementDimension.PhysicalQuantityInfoNumberOfDisplayedDecimalsChanged += OnMeasurementDimensionChanged;
            plotMeasurementDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionChanged;
        }

        private void UnsubscribeToMeasurementInfoEvents(SingleDataPlotMeasurementDimension plotMeasurementDimension)
        {
            plotMeasurementDimension.UnitChanged -= OnMeasurementDimensionChanged;
            plotMeasurementDimension.RectifierChanged -= OnMeasurementDimensionChanged;
            plotMeasurementDimension.PhysicalQuantityInfoNumberManualFormattingEnabledChanged -= OnMeasurementDimensionChanged;
            plotMeasurementDimension.PhysicalQuantityInfoNumberOfDisplayedDecimalsChanged -= OnMeasurementDimensionChanged;
            plotMeasurementDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionChanged;
        }

        private void NotifyRowCellUpdateNeeded(CellUpdateNeededEventArgs info)
        {
            RowCellUpdateNeeded?.Invoke(this, info);
        }

        private string ConstructStringValue(float value, SingleDataPlotMeasurementDimension dimension,
            bool displayUnitAndRectifier)
        {
            var unit = dimension.Unit;
            var rectifier = dimension.Rectifier;
            var manualFormattingEnabled = dimension.PhysicalQuantityInfo.NumberManualFormattingEnabled;

            string result;

            // A NaN reading shows the localized "not available" text; that text is still wrapped
            // in braces below for interpolated data.
            if (float.IsNaN(value))
            {
                result = Client.Plot.Properties.Resources.PlotLegend_NotAvailable;
            }
            else
            {
                // Decimal count precedence: first the manual count from the quantity settings,
                // then the count for 0..100 in percent mode, then the count derived from the
                // dimension's full display range.
                int decimalCount;
                if (manualFormattingEnabled)
                {
                    decimalCount = dimension.PhysicalQuantityInfo.NumberOfDisplayedDecimals;
                }
                else if (dimension.PhysicalQuantityInfo.IsInFullDisplayRange)
                {
                    decimalCount = CalculationHelper.CalculateDecimalCount(0, 100);
                }
                else
                {
                    var fullDisplayRange = dimension.SeriesDimension.FullDisplayRange;
                    // A missing or invalid full display range falls back to 2 decimals.
                    decimalCount = fullDisplayRange != null && fullDisplayRange.IsValid
                        ? CalculationHelper.CalculateDecimalCount(fullDisplayRange.Min, fullDisplayRange.Max)
                        : 2;
                }

                // The unit goes into the cell only when the caller passes true, which happens when
                // the column caption does not already carry it.
                if (displayUnitAndRectifier)
                {
                    if (dimension.PhysicalQuantityInfo.IsInFullDisplayRange)
                    {
                        // Percent mode writes "%" instead of the unit and never adds the
                        // rectifier.
                        result = ValueTextHelper.GetText(value, decimalCount) + "%";
                    }
                    else
                    {
                        var resultBase = ValueTextHelper.GetValueAndUnitText(value, unit, decimalCount);
                        // With a rectifier the text reads "value unit - abbreviation"; without one
                        // it stops after the unit.
                        result = rectifier is null ? resultBase : resultBase + " - " + rectifier.Abbreviation;
                    }
                }
                else
                {
                    result = ValueTextHelper.GetText(value, decimalCount);
                }
            }

            // Interpolated data is marked with braces, so 12.5 shows as "{12.5}".
            return Measurements.IsInterpolledData
                ? "{" + result + "}"
                : result;
        }

        private void OnColumnsDisplayUnitAndRectifierInCaptionModified(TablePlotColumn tablePlotColumn, EventArgs args)
        {
            // Single throws unless the measurement set has exactly one dimension of the column's
            // data type. Every column is subscribed, so each column needs such a dimension.
            var dimension = Measurements.PlotMeasurementDimensions.Single(d => tablePlotColumn.DataType == d.MeasurementDataType);
            UpdateCellOfSpecificDimension(dimension);
        }

        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private void OnMeasurementsValuesChanged(SingleDataPlotMeasurements sender, EventArgs args)
        {
            SetRowValues(sender);
        }

        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private void OnMeasurementDimensionChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs e)
        {
            UpdateCellOfSpecificDimension(singleDataPlotMeasurementDimension);
        }

        /// <summary>
        /// Rebuilds one cell: it reads the value for the dimension's data type, formats it, stores
        /// it in the row, then raises the event.
        /// </summary>
        private void UpdateCellOfSpecificDimension(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension)
        {
            var value = Measurements.GetValue(singleDataPlotMeasurementDimension.MeasurementDataType);

            var columnToModify = Columns.Single(c => c.DataType == singleDataPlotMeasurementDimension.MeasurementDataType);
            // The flag is inverted because the unit belongs in the cell exactly when the column
            // caption does not show it.
            var strValue = ConstructStringValue(value, singleDataPlotMeasurementDimension, !columnToModify.DisplayUnitAndRectifierInCaption);
            Row.SetValue(columnToModify, strValue);
            NotifyRowCellUpdateNeeded(new CellUpdateNeededEventArgs(strValue, Row, columnToModify));
        }
    }

    /// <summary>
    /// Event data for RowCellUpdateNeeded. An empty Value means the cell should be cleared.
    /// </summary>
    public class CellUpdateNeededEventArgs : EventArgs
    {
        public string Value { get; }
        public TablePlotRow Row { get; }
        public TablePlotColumn Column { get; }

        public CellUpdateNeededEventArgs(string value, TablePlotRow row, TablePlotColumn column)
        {
            Value = value;
            Row = row;
            Column = column;
        }
    }
}
