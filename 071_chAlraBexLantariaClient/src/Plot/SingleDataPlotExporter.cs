/*
 * Builds the export output for a plot that shows one value per series, in two forms: rows of a CSV
 * DataTable, and DevExpress report bands for the XLS layout. Both paths resolve each series to a
 * single point index through GetCurrentIndex, then format its amplitude and optional phase and
 * frequency at that index. CSV cells hold the value together with a timestamp, quantity, unit and
 * rectifier names joined by the CSV separator, while report cells hold the value followed by the
 * unit symbol and rectifier abbreviation. For the DataTable, the caller calls GenerateCsvHeaders
 * before FillDataTable, sharing the same visibility flags and column count so that each row's
 * width matches the columns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Exports <see cref="Plot"/> data to formats like CSV or XLS.
    /// </summary>
    public abstract class SingleDataPlotExporter<T, TPlot> : CustomPlotExporter<T, TPlot> where T : class where TPlot : ISeriesControlUI
    {
        #region Constants

        /// <summary>
        /// Column names of the CSV DataTable; Measurement and amplitude columns are always present,
        /// phase and frequency only when visible.
        /// </summary>
        private const string MEASUREMENT_COL = "Measurement";
        private const string AMPLITUDE_COL = "Ampl";
        private const string PHASE_COL = "Phase";
        private const string FREQUENCY_COL = "Freq";

        #endregion Constants

        #region Methods

        /// <summary>
        /// Generates the CSV headers.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="applySlowRollCompensation">if set to <c>true</c> [apply slow roll compensation].</param>
        /// <param name="phaseVisible">if set to <c>true</c> [phase visible].</param>
        /// <param name="frequencyVisible">if set to <c>true</c> [frequency visible].</param>
        /// <param name="nbColumns">The nb columns.</param>
        protected void GenerateCsvHeaders(DataTable dataTable, bool applySlowRollCompensation, bool phaseVisible, bool frequencyVisible
            , ref int nbColumns)
        {
            // Adds the two fixed columns first so that the name lands at position 0 and amplitude
            // at 1, matching the array slots FillDataTable fills.
            DataColumn column;
            column = new DataColumn(MEASUREMENT_COL);
            dataTable.Columns.Add(column);

            column = new DataColumn(AMPLITUDE_COL);
            dataTable.Columns.Add(column);

            // nbColumns is raised only for the optional columns, so the count for the two fixed
            // columns is whatever value the caller passes in.
            if (phaseVisible)
            {
                column = new DataColumn(PHASE_COL);
                dataTable.Columns.Add(column);
                ++nbColumns;
            }

            if (frequencyVisible)
            {
                column = new DataColumn(FREQUENCY_COL);
                dataTable.Columns.Add(column);
                ++nbColumns;
            }
        }

        /// <summary>
        /// Fills the data table.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="applySlowRollCompensation">if set to <c>true</c> [apply slow roll compensation].</param>
        /// <param name="phaseVisible">if set to <c>true</c> [phase visible].</param>
        /// <param name="frequencyVisible">if set to <c>true</c> [frequency visible].</param>
        /// <param name="nbColumns">The nb columns.</param>
        /// <param name="allSeries">All series.</param>
        /// <param name="plot">The plot.</param>
        /// <param name="singleDataPlotModel">The single data plot model.</param>
        /// <param name="dateTime">Date time.</param>
        protected void FillDataTable(DataTable dataTable, bool applySlowRollCompensation, bool phaseVisible, bool frequencyVisible
            , ref int nbColumns, IEnumerable<ISeries1Index> allSeries, Plot plot, SingleDataPlotModel singleDataPlotModel
            , DateTime? dateTime)
        {
            // One row per series; the row array is sized by nbColumns, so it must agree with the
            // columns GenerateCsvHeaders added.
            foreach (ISeries1Index series in allSeries)
            {
                object[] allObjects = new object[nbColumns];

                // The CSV name uses the full hierarchical path, unlike the report table, which
                // shows the common path once in its header and only the specific part per row.
                allObjects[0] = plot.PlotViewModel.HierarchicalNameManager.GetNameWithFullPath(series.HierarchicalNamedNode);

                double index;

                // Resolves which data point to export, either the last one or the one at the
                // global time range's end.
                IndexMode indexMode = GetCurrentIndex(series, plot, out index);

                // An out-of-range series still gets a row, holding only its name, with its other
                // slots left null.
                if (indexMode != IndexMode.OutOfRange)
                {
                    ISeriesDimension baseDimension = series[singleDataPlotModel.BaseDimensionType];

                    // Deviation is used only when the model asks for Deviation and supports
                    // baselines; every other case, including baseline Off, passes Baseline.
                    ChartSeriesBaselineMode mode = singleDataPlotModel.BaselineMode.Equals(BaselineMode.Deviation) && singleDataPlotModel.SupportsBaseline ? ChartSeriesBaselineMode.Deviation : ChartSeriesBaselineMode.Baseline;

                    allObjects[1] = GetCsvSeriesDimensionValue(series, index, SeriesDimensionType.Amplitude, baseDimension, mode, applySlowRollCompensation, dateTime);

                    if (phaseVisible)
                    {
                        allObjects[2] = GetCsvSeriesDimensionValue(series, index, SeriesDimensionType.Phase, baseDimension, mode, applySlowRollCompensation, dateTime);
                    }

                    if (frequencyVisible)
                    {
                        // Frequency shifts left into slot 2 when phase is hidden, e.g. with phase
                        // hidden and frequency shown the row is [name, amplitude, frequency].
                        allObjects[phaseVisible ? 3 : 2] = GetCsvSeriesDimensionValue(series, index, SeriesDimensionType.Frequency, baseDimension, mode, applySlowRollCompensation, dateTime);
                    }
                }

                dataTable.Rows.Add(allObjects);
            }
        }

        /// <summary>
        /// Creates the footer band.
        /// </summary>
        /// <param name="plotModel">SingleDataPlotModel.</param>
        protected DevExpress.XtraReports.UI.Band CreateFooterBand(SingleDataPlotModel plotModel)
        {
            // The footer reports the active display settings as one line of text in a single-cell
            // table.
            ReportFooterBand reportFooterBand = new ReportFooterBand()
            {
                Font = DefaultExcelFont,
                TextAlignment = TextAlignment.MiddleLeft
            };

            XRTable xrTable = new XRTable();

            // BeginInit and EndInit bracket the row and cell additions so the table is laid out
            // once after it is filled.
            xrTable.BeginInit();

            XRTableRow row = new XRTableRow();

            string slowRollText = plotModel.ApplySlowRollCompensation ? Resources.TablePlotExporter_CompensationOn : Resources.TablePlotExporter_CompensationOff;
            // Baseline is reported as on for any mode other than Off when the model supports
            // baselines, while value lookup switches to Deviation only for the Deviation mode.
            string baselineText = plotModel.BaselineMode != BaselineMode.Off && plotModel.SupportsBaseline ? Resources.TablePlotExporter_BaselineOn : Resources.TablePlotExporter_BaselineOff;

            StringBuilder settings = new StringBuilder();
            settings.Append(slowRollText);
            settings.Append(", ");
            settings.Append(baselineText);

            XRTableCell cell = new XRTableCell
            {
                Text = settings.ToString(),
            };

            row.Cells.Add(cell);

            xrTable.Rows.Add(row);

            xrTable.EndInit();

            reportFooterBand.Controls.Add(xrTable);

            return reportFooterBand;
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <param name="plot">The plot.</param>
        protected DetailReportBand CreateTableBand(Plot plot)
        {
            // Wraps the header and the per-series rows in one detail report band; the header goes
            // into a report header band and the rows into a detail band.
            DetailReportBand detailReportBand = new DetailReportBand()
            {
                Font = DefaultExcelFont,
                TextAlignment = TextAlignment.MiddleLeft
            };

            ReportHeaderBand reportHeaderBand = new ReportHeaderBand();

            detailReportBand.Controls.Add(reportHeaderBand);

            //table header
            XRTable tableHeader = CreateTableHeader(plot);

            // The header band is sized to exactly the header table's height.
            reportHeaderBand.HeightF = tableHeader.HeightF;
            reportHeaderBand.Controls.Add(tableHeader);

            DetailBand detailBand = new DetailBand();

            detailReportBand.Controls.Add(detailBand);

            //table cells
            XRTable tableCells = CreateTableCells(plot);

            // The detail band gets 20 extra units below the rows table.
            detailBand.HeightF = tableCells.HeightF + 20f;
            detailBand.Controls.Add(tableCells);

            // we adapt the table header column widths to the cells, the alignment is not perfect so by default 
            // the column width of the header are used
            AdaptTableColumnsWidth(tableHeader, tableCells);

            return detailReportBand;
        }

        /// <summary>
        /// Builds one CSV cell value, e.g. value 4.2 with a quantity and a unit but no rectifier
        /// gives "4.2", separator, the formatted timestamp, separator, quantity name, separator,
        /// unit name, separator. A missing quantity or unit drops both its name and its separator.
        /// Returns an empty string when the dimension is not a float dimension or no value exists
        /// at the index.
        /// </summary>
        private static string GetCsvSeriesDimensionValue(ISeries1Index series, double index, SeriesDimensionType dimensionType
            , ISeriesDimension baseDimension, ChartSeriesBaselineMode chartSeriesBaselineMode, bool applySlowRollCompensation, DateTime? dateTime)
        {
            ISeriesDimensionFloat seriesDimensionFloat = series[dimensionType] as ISeriesDimensionFloat;

            if (seriesDimensionFloat != null && series.GetValueForBaselineMode(index, seriesDimensionFloat, baseDimension, chartSeriesBaselineMode
                , applySlowRollCompensation, out var val))
            {
                StringBuilder resultBuilder = new StringBuilder();

                resultBuilder.Append(val);

                resultBuilder.Append(CsvPlotExporter.CSV_SEPARATOR);

                // With a null dateTime the interpolation produces an empty string, so the
                // timestamp slot stays empty but both of its separators are still written.
                resultBuilder.Append($"{dateTime:dd/MM/yyyy HH:mm:ss.fff}");

                resultBuilder.Append(CsvPlotExporter.CSV_SEPARATOR);

                if (seriesDimensionFloat.PhysicalQuantity != null)
                {
                    resultBuilder.Append(seriesDimensionFloat.PhysicalQuantity.SystemName);
                    resultBuilder.Append(CsvPlotExporter.CSV_SEPARATOR);
                }
                if (seriesDimensionFloat.Unit != null)
                {
                    resultBuilder.Append(seriesDimensionFloat.Unit.SystemName);
                    resultBuilder.Append(CsvPlotExporter.CSV_SEPARATOR);
                }
                if (seriesDimensionFloat.Rectifier != null)
                {
                    resultBuilder.Append(seriesDimensionFloat.Rectifier.SystemName);
                }

                return resultBuilder.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the index of the point to export and how it relates to the data; a series with
        /// no points, or a data setting mode other than the two handled, yields OutOfRange with
        /// index NaN.
        /// </summary>
        private static IndexMode GetCurrentIndex(ISeries1Index series, Plot plot, out double index)
        {
            if (series.PointCount > 0)
            {
                switch (plot.PlotViewModel.PlotModel.DataSettingMode)
                {
                    case DataSettingMode.LastValue:

                        // Takes the newest point, e.g. a series with 10 points gives index 9.
                        index = series.PointCount - 1;

                        return IndexMode.OnDataPoint;

                    case DataSettingMode.SpecificValue:

                        // In SpecificValue mode the point is the one at the end of the global time
                        // range.
                        var time = plot.PlotViewModel.GlobalTimeRange;

                        // A null range, or one failing IsValidOrEmpty, falls through the break to
                        // OutOfRange.
                        if (time != null && time.IsValidOrEmpty)
                        {
                            // Max is converted to UTC before the lookup in the series' time
                            // dimension, and the IndexMode returned by series.GetIndex is passed
                            // straight back to the caller.
                            var maxInUtc = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(time.Max);

                            var timeDimension = series[SeriesDimensionType.Time] as ISeriesDimensionDateTime;

                            return series.GetIndex(new CursorDataPointValues(timeDimension, maxInUtc), out index);
                        }
                        break;
                }
            }

            index = double.NaN;
            return IndexMode.OutOfRange;
        }

        /// <summary>
        /// Creates the table header.
        /// </summary>
        /// <param name="plot">The plot.</param>
        private XRTable CreateTableHeader(Plot plot)
        {
            // Produces an empty table when the plot model is not a SingleDataPlotModel or has no
            // series, matching the same check in CreateTableCells.
            XRTable xrTable = new XRTable();

            xrTable.BeginInit();

            if (plot.PlotViewModel.PlotModel is SingleDataPlotModel singleDataPlotModel && singleDataPlotModel.Series.Count > 0)
            {
                //define the header
                XRTableRow unitRow = new XRTableRow
                {
                    Borders = BorderSide.All
                };

                XRTableCell generalSignature = new XRTableCell
                {
                    Text = plot.PlotViewModel.HierarchicalNameManager.CommonPath
                };

                unitRow.Cells.Add(generalSignature);

                xrTable.Rows.Add(unitRow);

                bool phaseVisible = singleDataPlotModel.PhaseVisible;
                bool frequencyVisible = singleDataPlotModel.FrequencyVisible;

                // The second row holds the column captions, in the same order as the value cells
                // that CreateTableCells adds: name, amplitude, then phase and frequency when
                // visible.
                XRTableRow row = new XRTableRow();

                XRTableCell nameCell = new XRTableCell
                {
                    Text = Resources.DiagnosticsSignatureElementConfigFileImportManager_ElementID,
                    Font = DefaultExcelBoldFont,
                    TextAlignment = TextAlignment.MiddleLeft,
                    Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom
                };

                row.Cells.Add(nameCell);

                XRTableCell amplitudeCell = new XRTableCell
                {
                    Text = Resources.PropertyPageCurveAppearance_Amplitude,
                    Font = DefaultExcelBoldFont,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom
                };

                row.Cells.Add(amplitudeCell);

                if (phaseVisible)
                {
                    XRTableCell phaseCell = new XRTableCell
                    {
                        Text = Resources.PropertyPageCurveAppearance_Phase,
                        Font = DefaultExcelBoldFont,
                        TextAlignment = TextAlignment.MiddleCenter,
                        Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom
                    };

                    row.Cells.Add(phaseCell);
                }

                if (frequencyVisible)
                {
                    XRTableCell frequencyCell = new XRTableCell
                    {
                        Text = Resources.PropertyPageCurveAppearance_Frequency,
                        Font = DefaultExcelBoldFont,
                        TextAlignment = TextAlignment.MiddleCenter,
                        Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom
                    };

                    row.Cells.Add(frequencyCell);
                }

                xrTable.Rows.Add(row);
            }

            xrTable.EndInit();

            return xrTable;
        }

        /// <summary>
        /// Creates the table cells.
        /// </summary>
        /// <param name="plot">The plot.</param>
        private XRTable CreateTableCells(Plot plot)
        {
            // Builds one row per ISeries1Index series in the plot's sorted order, with side
            // borders on each row.
            XRTable xrTable = new XRTable();

            xrTable.BeginInit();

            if (plot.PlotViewModel.PlotModel is SingleDataPlotModel singleDataPlotModel && singleDataPlotModel.Series.Count > 0)
            {
                bool applySlowRollCompensation = singleDataPlotModel.ApplySlowRollCompensation;
                bool phaseVisible = singleDataPlotModel.PhaseVisible;
                bool frequencyVisible = singleDataPlotModel.FrequencyVisible;

                // Same baseline rule as FillDataTable: Deviation only when requested and
                // supported, Baseline otherwise.
                ChartSeriesBaselineMode mode = singleDataPlotModel.BaselineMode.Equals(BaselineMode.Deviation) && singleDataPlotModel.SupportsBaseline ? ChartSeriesBaselineMode.Deviation : ChartSeriesBaselineMode.Baseline;

                // nbSeries counts every sorted series, while the loop visits only those that are
                // ISeries1Index, and rowIndex counts the rows actually emitted.
                int nbSeries = plot.SortedSeries.Count();

                int rowIndex = 0;

                foreach (ISeries1Index series in plot.SortedSeries.OfType<ISeries1Index>())
                {
                    XRTableRow seriesRow = new XRTableRow
                    {
                        Borders = BorderSide.Left | BorderSide.Right
                    };

                    // The row whose position equals the last counted one also gets a bottom
                    // border, closing the table's outline.
                    if (rowIndex == nbSeries - 1)
                    {
                        seriesRow.Borders = seriesRow.Borders | BorderSide.Bottom;
                    }

                    // Only the part of the name beyond the common path is shown, since the header
                    // row already displays that common path.
                    XRTableCell nameCell = new XRTableCell
                    {
                        Text = plot.PlotViewModel.HierarchicalNameManager.GetNameSpecificPart(series.HierarchicalNamedNode),
                        TextAlignment = TextAlignment.MiddleLeft,
                    };

                    seriesRow.Cells.Add(nameCell);

                    double index;
                    var isValidIndex = GetCurrentIndex(series, plot, out index);

                    // Out-of-range series get a row holding only the name cell.
                    if (isValidIndex != IndexMode.OutOfRange)
                    {
                        ISeriesDimension baseDimension = series[singleDataPlotModel.BaseDimensionType];

                        XRTableCell amplitudeCell = new XRTableCell
                        {
                            Text = GetExcelSeriesDimensionValue(series, index, SeriesDimensionType.Amplitude, baseDimension
                                , mode, applySlowRollCompensation),
                            TextAlignment = TextAlignment.MiddleCenter,
                        };

                        // With alarm limits shown, the amplitude cell is tinted by the severity at
                        // this index; the `as` cast gives null for series that are not
                        // IStaticDataSeries, and that leads to a transparent background.
                        if(singleDataPlotModel.ShowAlarmLimits)
                        {
                            amplitudeCell.BackColor = GetSeverityColor(singleDataPlotModel, series as IStaticDataSeries, index);
                        }

                        seriesRow.Cells.Add(amplitudeCell);

                        if (phaseVisible)
                        {
                            // The phase cell is added even when the dimension is not a float
                            // dimension, leaving it empty so later cells stay under their
                            // captions.
                            XRTableCell phaseCell = new XRTableCell
                            {
                                TextAlignment = TextAlignment.MiddleCenter,
                            };

                            if (series[SeriesDimensionType.Phase] is ISeriesDimensionFloat)
                            {
                                phaseCell.Text = GetExcelSeriesDimensionValue(series, index, SeriesDimensionType.Phase, baseDimension
                                    , mode, applySlowRollCompensation);
                            }
                            seriesRow.Cells.Add(phaseCell);
                        }

                        if (frequencyVisible)
                        {
                            // Same as phase: the frequency cell is always added while visible, and
                            // it gets text only for a float dimension.
                            XRTableCell frequencyCell = new XRTableCell
                            {
                                TextAlignment = TextAlignment.MiddleCenter,
                            };

                            if (series[SeriesDimensionType.Frequency] is ISeriesDimensionFloat)
                            {
                                frequencyCell.Text = GetExcelSeriesDimensionValue(series, index, SeriesDimensionType.Frequency, baseDimension
                                    , mode, applySlowRollCompensation);
                            }

                            seriesRow.Cells.Add(frequencyCell);
                        }
                    }

                    xrTable.Rows.Add(seriesRow);

                    ++rowIndex;
                }
            }

            xrTable.EndInit();

            return xrTable;
        }

        /// <summary>
        /// Builds a report cell value as the value followed by the unit symbol and the rectifier
        /// abbreviation, each preceded by a space when present, e.g. 4.2 with unit symbol "mm/s"
        /// and no rectifier gives "4.2 mm/s". Returns an empty string under the same conditions as
        /// the CSV variant.
        /// </summary>
        private string GetExcelSeriesDimensionValue(ISeries1Index series, double index, SeriesDimensionType dimensionType, ISeriesDimension baseDimension
            , ChartSeriesBaselineMode chartSeriesBaselineMode, bool applySlowRollCompensation)
        {
            ISeriesDimensionFloat seriesDimensionFloat = series[dimensionType] as ISeriesDimensionFloat;

            if (seriesDimensionFloat != null && series.GetValueForBaselineMode(index, seriesDimensionFloat, baseDimension, chartSeriesBaselineMode
                , applySlowRollCompensation, out var val))
            {
                StringBuilder resultBuilder = new StringBuilder();

                resultBuilder.Append(val);

                if (seriesDimensionFloat.Unit != null)
                {
                    resultBuilder.Append(" ");
                    resultBuilder.Append(seriesDimensionFloat.Unit.Symbol);
                }
                if (seriesDimensionFloat.Rectifier != null)
                {
                    resultBuilder.Append(" ");
                    resultBuilder.Append(seriesDimensionFloat.Rectifier.Abbreviation);
                }

                return resultBuilder.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Colors by severity only when both arguments are non-null and the model's color mode is
        /// AlarmLevel; every other case returns Transparent.
        /// </summary>
        private static Color GetSeverityColor(SingleDataPlotModel singleDataPlotModel, IStaticDataSeries series, double index)
        {
            if (series != null &&  singleDataPlotModel != null)
            {
                if (singleDataPlotModel.ColorMode == ColorMode.AlarmLevel)
                {
                    SeverityLevel level = series.GetSeverity(index);

                    // Unknown severity is compared by its Value and kept transparent; any other
                    // level uses its light color.
                    return level.Value == SeverityLevel.Unknown.Value ? Color.Transparent : level.GetLightColor();
                }
            }

            return Color.Transparent;
        }

        #endregion Methods
    }
}
