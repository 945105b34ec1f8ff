/*
 * Turns the series shown in a plot control into CSV text, Excel workbooks or clipboard content.
 * Derived classes build the CSV DataTable or the DevExpress report. The public and internal entry
 * points check their arguments, ask those abstract methods for the data, then write it to a file
 * or the clipboard. The shared GenerateDataTable path makes one column for each visible series
 * dimension and one row for each distinct reference value, with interpolation where a series has
 * no point at that value. The only shared state is the static logger; the read locks are taken and
 * released by the caller, in matched pairs.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;

using DevExpress.XtraPrinting;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Default implementation for a Exporter for a ISeriesControlUI
    /// </summary>
    public abstract partial class PlotSeriesDataExporter : BasePlotExporter
    {
        /// <summary>
        /// ClipBoard Point column header;
        /// </summary>
        protected const string DATATABLE_COLUMN_POINT_HEADER = "Point";
        /// <summary>
        /// Name of the DataTable object
        /// </summary>
        protected const string DATATABLE_NAME = "Series";

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PlotSeriesDataExporter));

        #region abstract methods

        /// <summary>
        /// Generates a Csv report in a DataTable from a plotSeriesControl.
        /// </summary>
        /// <param name="plotSeriesControl">The control holding the series to report</param>
        /// <param name="isDataInterpolationEnabled">Indicates if missing values have to be interpolated</param>
        /// <param name="timestampTimeZone">Time zone used for the timestamps</param>
        /// <returns>The generated table</returns>
        protected abstract DataTable GenerateCsvReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone);

        /// <summary>
        /// Generates an Excel report from a plotSeriesControl.
        /// </summary>
        /// <param name="plotSeriesControl">The control holding the series to report</param>
        /// <param name="isDataInterpolationEnabled">Indicates if missing values have to be interpolated</param>
        /// <param name="timestampTimeZone">Time zone used for the timestamps</param>
        /// <returns>The generated report</returns>
        protected abstract XtraReport GenerateExcelReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone);

        #endregion

        #region imp abstract class BasePlotExporter

        /// <inheritdoc />
        public override void ExportToClipboard(ISeriesControlUI plotSeriesControl, IExportConfiguration plotExportConfiguration)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            if (plotExportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(plotExportConfiguration));
            }

            // The configuration is cast to the concrete type that matches its ExportType, so a
            // configuration whose runtime type does not match that ExportType fails with an
            // InvalidCastException at the cast.
            switch (plotExportConfiguration.ExportType)
            {
                case ExportType.Csv:
                    this.ExportCsvToClipboard(plotSeriesControl, (CsvExportConfiguration)plotExportConfiguration);
                    break;
                case ExportType.Excel:
                    this.ExportExcelToClipboard(plotSeriesControl, (ExcelExportConfiguration)plotExportConfiguration);
                    break;
                case ExportType.Image:
                    this.ExportImageToClipboard(plotSeriesControl, (ImagePlotExportConfiguration)plotExportConfiguration);
                    break;
                default:
                    // Any ExportType other than Csv, Excel or Image is rejected here, before any
                    // data is generated.
                    throw new NotSupportedException($"{plotExportConfiguration.ExportType} is not supported.");
            }
        }

        #endregion

        #region Export to file types

        /// <summary>
        /// Builds the report through the derived GenerateExcelReport with the configuration's
        /// interpolation and time zone settings, then writes it as a single xlsx file at
        /// saveFilePath.
        /// </summary>
        internal override void ExportToExcel(ISeriesControlUI plotSeriesControl, ExcelExportConfiguration exportConfiguration, string saveFilePath)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            if (exportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(exportConfiguration));
            }

            if (saveFilePath == null)
            {
                throw new ArgumentNullException(nameof(saveFilePath));
            }

            // The sheet takes the model's name. TextExportMode.Value writes cell values rather
            // than their displayed text, and SingleFile puts the whole report into one workbook.
            XlsxExportOptions exportOptions = new()
            {
                SheetName = plotSeriesControl.ViewModel.Model.Name,
                TextExportMode = TextExportMode.Value,
                ExportMode = XlsxExportMode.SingleFile,
                ShowGridLines = true
            };

            XtraReport excelReport = this.GenerateExcelReport(plotSeriesControl, exportConfiguration.IsDataInterpolationEnabled, exportConfiguration.TimestampTimeZone);

            excelReport.ExportToXlsx(saveFilePath, exportOptions);
        }

        /// <summary>
        /// Writes the CSV file before it returns and returns null, so the caller gets no worker to
        /// wait on or cancel.
        /// </summary>
        internal override IBackgroundWorker ExportToCsv(IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, ISeriesControlUI plotSeriesControl, CsvExportConfiguration plotExportConfiguration, string saveFilePath)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            if (plotExportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(plotExportConfiguration));
            }

            if (saveFilePath == null)
            {
                throw new ArgumentNullException(nameof(saveFilePath));
            }

            // The derived class decides the table's columns and rows; this method only formats and
            // writes them.
            DataTable data = this.GenerateCsvReport(plotSeriesControl, plotExportConfiguration.IsDataInterpolationEnabled, plotExportConfiguration.TimestampTimeZone);

            // The separator is a single character in the configuration; it is turned into a string
            // with the invariant culture because the CSV writer takes a string separator.
            CsvDataTableExporter.GenerateCsvToFile(data, saveFilePath, plotExportConfiguration.CsvSeparator.ToString(CultureInfo.InvariantCulture), false);

            return null;
        }

        #endregion

        #region DataTable generation

        /// <summary>
        /// Generates a Csv report in a DataTable from a list of series <paramref name="plotSeries"/>.
        /// Each series will be exported separatly as a pair of column in the DataTable.
        /// </summary>
        protected DataTable GenerateCsvReport<T>(PlotModel plotModel, IEnumerable<IDataSeries> plotSeries, bool interpolateData, TimestampTimeZone timestampTimeZone, string referenceHeaderCaption, SeriesDimensionType referenceDimensionType, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit, bool showPointsColumn = true, Func<PlotModel, ISeriesDimension, T, T> referenceDimensionTransform = null, Func<PlotModel, ISeriesDimension, float, float> measuredValueTransform = null)
        {
            // Checks the arguments that GenerateDataTable relies on, then hands off to it with the
            // same values. plotModel may be null here and is passed on to the transforms and model
            // checks as it is.
            if (plotSeries == null)
            {
                throw new ArgumentNullException(nameof(plotSeries));
            }

            if (referenceHeaderCaption == null)
            {
                throw new ArgumentNullException(nameof(referenceHeaderCaption));
            }

            if (referenceDimensionType == null)
            {
                throw new ArgumentNullException(nameof(referenceDimensionType));
            }

            if (dimensionTypesToOmit == null)
            {
                throw new ArgumentNullException(nameof(dimensionTypesToOmit));
            }

            return this.GenerateDataTable(plotModel, plotSeries, interpolateData, referenceHeaderCaption, timestampTimeZone, referenceDimensionType, treatDeviation, dimensionTypesToOmit, showPointsColumn, referenceDimensionTransform, measuredValueTransform);
        }

        /// <summary>
        /// Exports a table into the clip-board in csv format.
        /// </summary>
        /// <param name="dataTable">The table. Cannot be <see langword="null" />.</param>
        /// <param name="csvExportOptions">Options for the csv</param>
        protected void ExportCsvToClipboard(DataTable dataTable, CsvExportConfiguration csvExportOptions)
        {
            // Only the table is checked for null; csvExportOptions is read without a check, so a
            // null there fails when the separator is read.
            if (dataTable == null)
            {
                throw new ArgumentNullException(nameof(dataTable));
            }

            string csvData = CsvDataTableExporter.GenerateCsvToString(dataTable, csvExportOptions.CsvSeparator.ToString(CultureInfo.InvariantCulture), false);

            // Clipboard.SetText rejects a null or empty string, so an empty result is logged as a
            // warning instead of being placed on the clipboard.
            if (!string.IsNullOrEmpty(csvData))
            {
                Clipboard.SetText(csvData);
            }
            else
            {
                _logger.Warning("Could not export to clip board. No data to export to clip board.");
            }
        }
        /// <summary>
        /// Exports to Csv the current rendered PlotSeriesControl displayed within an application..
        /// </summary>
        protected void ExportCsvToClipboard(ISeriesControlUI plotSeriesControl, CsvExportConfiguration plotExportConfiguration)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            if (plotExportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(plotExportConfiguration));
            }

            // Builds the table with the derived GenerateCsvReport, then uses the DataTable
            // overload to format it and place it on the clipboard.
            DataTable dt = this.GenerateCsvReport(plotSeriesControl, plotExportConfiguration.IsDataInterpolationEnabled, plotExportConfiguration.TimestampTimeZone);

            ExportCsvToClipboard(dt, plotExportConfiguration);
        }

        /// <summary>
        /// Exports to Csv the current rendered PlotSeriesControl displayed within an application..
        /// </summary>
        protected void ExportCsvToClipboard(XtraReport report, CsvExportOptions plotExportConfiguration)
        {
            if (report == null)
            {
                throw new ArgumentNullException(nameof(report));
            }

            // The report is exported into a memory stream and read back as text, because the CSV
            // export writes to a stream and the clipboard needs a string.
            string csvData;
            using (Stream ms = new MemoryStream())
            {
                // CreateDocument builds the report pages, and ExportToCsv then exports from those
                // pages.
                report.CreateDocument(false);
                report.ExportToCsv(ms, plotExportConfiguration);
                // After the export the stream position is at its end; without rewinding, ReadToEnd
                // would return an empty string and nothing would reach the clipboard.
                ms.Seek(0, SeekOrigin.Begin);

                // Disposing the reader also disposes the memory stream; the outer using then
                // disposes it again, which a MemoryStream allows.
                using (StreamReader sr = new(ms))
                {
                    csvData = sr.ReadToEnd();
                }
            }

            if (!string.IsNullOrEmpty(csvData))
            {
                Clipboard.SetText(csvData);
            }
            else
            {
                _logger.Warning("Could not export to clip board. No data to export to clip board.");
            }
        }

        /// <summary>
        /// Exports to Csv the current rendered PlotSeriesControl displayed within an application..
        /// </summary>
        protected void ExportExcelToClipboard(ISeriesControlUI plotSeriesControl, ExcelExportConfiguration exportConfiguration)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            if (exportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(exportConfiguration));
            }

            // Excel data goes to the clipboard as tab-separated text, which spreadsheet programs
            // paste into separate cells. Text mode exports the displayed strings, and separators
            // inside values are not quoted.
            CsvExportOptions options = new()
            {
                Encoding = Encoding.UTF8,
                EncodingType = EncodingType.UTF8,
                QuoteStringsWithSeparators = false,
                TextExportMode = TextExportMode.Text,
                Separator = "\t"
            };
            XtraReport excelReport = this.GenerateExcelReport(plotSeriesControl, exportConfiguration.IsDataInterpolationEnabled, exportConfiguration.TimestampTimeZone);

            this.ExportCsvToClipboard(excelReport, options);
        }

        /// <summary>
        /// Header used for the first column in a report. Can be overridden by derived classes to return custom header caption.
        /// </summary>
        /// <returns>Header content</returns>
        protected virtual string GetFirstColumnHeader()
        {
            // Derived classes can override this to rename the leading counter column; the default
            // header is "Point".
            return DATATABLE_COLUMN_POINT_HEADER;
        }

        /// <summary>
        /// Acquires read-only locks on a series of data series.
        /// </summary>
        /// <param name="seriesList">The lock is only applied on data series</param>
        protected void AcquireDataLockForSeries(IEnumerable<IDataSeries> seriesList)
        {
            // Calls BeginReadOperation on each series in the order the list yields them. Each call
            // needs a matching EndReadOperation through ReleaseDataLockForSeries on the same
            // series.
            foreach (IDataSeries dataSeries in seriesList)
            {
                dataSeries.BeginReadOperation();
            }
        }

        /// <summary>
        /// Releases read-only locks on a series of data series.
        /// </summary>
        /// <param name="seriesList">The unlock is only applied on data series</param>
        protected void ReleaseDataLockForSeries(IEnumerable<IDataSeries> seriesList)
        {
            // Ends the read operation on each series that AcquireDataLockForSeries started; the
            // list passed here should be the same one that was locked.
            foreach (IDataSeries dataSeries in seriesList)
            {
                dataSeries.EndReadOperation();
            }
        }

        /// <summary>
        /// Indicates if all the Amplitude value have to be 'treated as deviation'or as an absoulte value
        /// </summary>
        /// <param name="plotSeriesControl">The PlotSeriesControl containing the value to treat as deviation</param>
        /// <returns><b>True</b> if treated as deviation</returns>
        protected bool TreatDeviation(ISeriesControlUI plotSeriesControl)
        {
            // A null control makes the whole expression null, so the pattern fails and the result
            // is false. True needs a baseline model in Overlaid mode that also supports a
            // baseline.
            return (plotSeriesControl?.ViewModel.Model is IBaselinePlotModel plotModel
                && plotModel.BaselineMode == BaselineMode.Overlaid
                && plotModel.SupportsBaseline);
        }
        #endregion

        #region utils
        /// <summary>
        /// Builds the report table in two passes. The first pass collects, for each reportable
        /// series dimension, a map from reference value to measured value and adds a column for it.
        /// The second pass writes one row for each distinct sorted reference value, filling cells
        /// from the maps and, if enabled, by interpolating along the series.
        /// </summary>
        private DataTable GenerateDataTable<T>(PlotModel plotModel, IEnumerable<IDataSeries> plotSeries, bool interpolateData, string referenceHeaderCaption, TimestampTimeZone timestampTimeZone, SeriesDimensionType referenceDimensionType, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit, bool showPointsColumn, Func<PlotModel, ISeriesDimension, T, T> referenceDimensionTransform = null, Func<PlotModel, ISeriesDimension, float, float> measuredValueTransform = null)
        {
            if (plotSeries == null)
            {
                throw new ArgumentNullException(nameof(plotSeries));
            }

            // Missing transforms become identity functions, so the later calls never need a null
            // check.
            referenceDimensionTransform ??= ((pm, d, v) => v);
            measuredValueTransform ??= ((pm, d, v) => v);

            DataTable csvTable = new()
            {
                TableName = DATATABLE_NAME
            };

            // The optional counter column comes first, so the reference column lands at index 1
            // when it is shown and at index 0 when it is not.
            if (showPointsColumn)
            {
                _ = csvTable.Columns.Add(this.GetFirstColumnHeader(), typeof(int));
            }

            DataColumn referenceColumn = csvTable.Columns.Add(referenceHeaderCaption, typeof(T));
            // For DateTime references the column's DateTimeMode follows the time zone: site time
            // becomes Local, local computer time becomes Unspecified, and UTC becomes Utc. It is
            // set before any rows are added.
            if (typeof(T) == typeof(DateTime))
            {
                switch (timestampTimeZone)
                {
                    case TimestampTimeZone.SiteTime:
                        referenceColumn.DateTimeMode = DataSetDateTime.Local;
                        break;
                    case TimestampTimeZone.LocalComputerTime:
                        referenceColumn.DateTimeMode = DataSetDateTime.Unspecified;
                        break;
                    case TimestampTimeZone.UtcTime:
                        referenceColumn.DateTimeMode = DataSetDateTime.Utc;
                        break;
                    default:
                        // Any other time zone value stops the export before any series data is
                        // read.
                        throw new NotSupportedException($"Time zone type {timestampTimeZone} is not supported.");
                }
            }

            IEnumerable<SeriesDimensionType> dimensions = SeriesDimensionType.GetAllSeriesDimensionTypes();
            // Only visible series that implement ISeries1Index are reported; any other IDataSeries
            // in the list is ignored.
            var visibleSeries1Index = plotSeries.OfType<ISeries1Index>().Where(s => s.Visible);

            List<SeriesReportingColumnConfiguration<T>> dataSeriesColumns = [];
            // Value columns start right after the fixed columns, at index 2 with the counter
            // column and at index 1 without it. columnIndex then tracks where each new column will
            // land.
            int columnIndex = csvTable.Columns.Count;
            foreach (ISeries1Index series in visibleSeries1Index)
            {
                // if series do not have the reference dimension, it can't be reported
                ISeriesDimension referenceDimension = series[referenceDimensionType];
                // A series with no dimension of the reference type has no key for its values, so
                // none of its columns are added.
                if (referenceDimension == null)
                {
                    continue;
                }

                // Dimensions are visited by SortIndex, so the columns of each series follow that
                // order. Series appear in the order they are enumerated.
                foreach (SeriesDimensionType dimensionType in dimensions.OrderBy(d => d.SortIndex))
                {
                    // RotationSpeed, Points and ElapsedTime never become value columns, even if a
                    // series has them as float dimensions.
                    if (Equals(dimensionType, SeriesDimensionType.RotationSpeed) || Equals(dimensionType, SeriesDimensionType.Points) || Equals(dimensionType, SeriesDimensionType.ElapsedTime))
                    {
                        continue;
                    }

                    // Only float dimensions are reported, and any type listed in
                    // dimensionTypesToOmit is skipped for every series.
                    if (series[dimensionType] is not ISeriesDimensionFloat dimension || dimensionTypesToOmit.Contains(dimensionType))
                    {
                        continue;
                    }

                    // Each dimension gets its own map keyed by the transformed reference value, so
                    // two dimensions of one series may cover different sets of references.
                    Dictionary<T, float> valuesByReference = [];

                    // Get all reference values
                    for (int i = 0; i < series.PointCount; i++)
                    {
                        T referenceValue;

                        // get reference value
                        _ = series.GetValue(i, referenceDimension, out referenceValue);
                        // The transform runs before the value is used as a key, so rows are
                        // matched and sorted by transformed reference values.
                        referenceValue = referenceDimensionTransform(plotModel, referenceDimension, referenceValue);

                        ISeriesDimension baselineBaseDimension = GetBaselineBaseDimension(series);
                        bool applySlowRollCompensation = false;

                        if (plotModel is ISlowRollPlotModel m)
                        {
                            applySlowRollCompensation = m.ApplySlowRollCompensation;
                        }

                        // Overlaid baseline reporting asks for Baseline values; otherwise the
                        // measured values are used as they are.
                        ChartSeriesBaselineMode baselineMode = treatDeviation ? ChartSeriesBaselineMode.Baseline : ChartSeriesBaselineMode.Measure;
                        // Points for which no value can be produced are left out of the map, so
                        // they show as empty cells, or as interpolated values in the second pass.
                        if (series.GetValueForBaselineMode(i, dimension, baselineBaseDimension, baselineMode, applySlowRollCompensation, out float value))
                        {
                            value = measuredValueTransform(plotModel, dimension, value);
                            // If two points map to the same reference value, the first point's
                            // value is kept and later ones are dropped.
                            if (!valuesByReference.ContainsKey(referenceValue))
                            {
                                valuesByReference.Add(referenceValue, value);
                            }
                        }
                    }

                    dataSeriesColumns.Add(new(series, dimensionType, columnIndex, 0, valuesByReference));

                    string seriesFullName = GetSeriesFullName(plotModel, series);
                    // The header comes from the series' full name and the dimension, using the
                    // same time zone as the reference column.
                    string seriesColumnHeader = this.ComputeColumnHeader(series, seriesFullName, dimension, timestampTimeZone);
                    Type valueType;
                    // The column's .NET type follows the dimension's declared values type; any
                    // other values type ends the export with NotSupportedException.
                    switch (dimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.Float:
                            valueType = typeof(float);
                            break;
                        case SeriesDimensionValuesType.DateTime:
                            valueType = typeof(DateTime);
                            break;
                        default:
                            throw new NotSupportedException($"Dimension of type {dimension.ValuesType} is not supported.");
                    }
                    DataColumn newDataColumn = new(seriesColumnHeader, valueType);

                    // Add a '_2','_3',... in case column name is already in the DataTable
                    int i2 = 2;
                    // Repeated headers get a numeric suffix. If "Amp" is already taken, the column
                    // becomes "Amp_2", and "Amp_3" if that is also taken. The counter restarts at
                    // 2 for each new column.
                    while (csvTable.Columns.Contains(newDataColumn.ColumnName))
                    {
                        newDataColumn.ColumnName = $"{seriesColumnHeader}_{i2++}";
                    }

                    csvTable.Columns.Add(newDataColumn);
                    // Kept in step with the column just added, so the index stored in the
                    // configuration for the next dimension matches its real DataTable position.
                    columnIndex++;
                }
            }

            // Get all reference values we have to output.
            List<T> referenceValues = [];
            // The rows use every reference value from every map. For example, keys {1,2,3} and
            // {2,4} give rows for 1, 2, 3 and 4.
            dataSeriesColumns.ForEach(c => referenceValues.AddRange(c.ValuesByReference.Keys));

            // Filter and sort. Orbit unselected will generate empty values.
            referenceValues = [.. referenceValues.Distinct()];
            // Sorting uses T's default comparer, so rows are in ascending reference order, and a T
            // with no comparison throws here once there are two or more values.
            referenceValues.Sort();

            int columnCount = csvTable.Columns.Count;

            int pointsIndex = 0;
            // Add a row for each reference value
            int refColIdx = showPointsColumn == true ? 1 : 0;
            foreach (T referenceValue in referenceValues)
            {
                // Cells not set below stay null, so a reference value missing from a series
                // becomes an empty cell in that series' column.
                object[] row = new object[columnCount];

                if (showPointsColumn)
                {
                    // The counter column numbers the rows 0, 1, 2 and so on in sorted reference
                    // order, not the original point indices.
                    row[0] = pointsIndex;
                }

                row[refColIdx] = referenceValue;

                foreach (SeriesReportingColumnConfiguration<T> datasetValue in dataSeriesColumns)
                {
                    // A stored NaN is treated as missing, so it can still be replaced by an
                    // interpolated value.
                    if (datasetValue.ValuesByReference.TryGetValue(referenceValue, out float series1Value) && !float.IsNaN(series1Value))
                    {
                        row[datasetValue.ColumnIndex] = series1Value;
                    }
                    else if (interpolateData)
                    {
                        ISeries1Index series1Index = datasetValue.Series1Index;
                        // The position is looked up along the series' own BaseDimensionType with
                        // the reference value, not through the reference dimension used in the
                        // first pass.
                        series1Index.GetIndex(new CursorDataPointValues(series1Index[series1Index.BaseDimensionType], referenceValue), out double orbitIndex);

                        // Equals on boxed doubles treats NaN as equal to NaN, so this test does
                        // catch the case where no position was found.
                        if (!Equals(orbitIndex, double.NaN))
                        {
                            ISeriesDimension baselineBaseDimension = GetBaselineBaseDimension(series1Index);
                            ISeriesDimensionFloat dimension = series1Index[datasetValue.SeriesDimensionType] as ISeriesDimensionFloat;
                            bool applySlowRollCompensation = false;
                            if (plotModel is ISlowRollPlotModel m)
                            {
                                applySlowRollCompensation = m.ApplySlowRollCompensation;
                            }

                            ChartSeriesBaselineMode baselineMode = treatDeviation ? ChartSeriesBaselineMode.Baseline : ChartSeriesBaselineMode.Measure;
                            // The value is read at the found position with the same baseline
                            // settings as the first pass. If the read fails or gives NaN, the cell
                            // stays empty.
                            if (series1Index.GetValueForBaselineMode(orbitIndex, dimension, baselineBaseDimension, baselineMode, applySlowRollCompensation, out float dimensionValue) && !Equals(dimensionValue, float.NaN))
                            {
                                row[datasetValue.ColumnIndex] = dimensionValue;
                            }
                        }
                        else
                        {
                            // Logged for each reference value and column where no position is
                            // found; the cell stays empty.
                            _logger.Warning("Cannot interpolate series for reference value {0} (series {1}).", referenceValue, series1Index.Name);
                        }
                    }
                }

                _ = csvTable.Rows.Add(row);

                // Counts only rows actually added, one per distinct reference value.
                pointsIndex++;
            }

            return csvTable;
        }

        /// <summary>
        /// Picks the dimension that baseline values are measured against: Duration for orbit and
        /// waveform series, Frequency for spectrum series, and the series' own base dimension for
        /// anything else.
        /// </summary>
        private static ISeriesDimension GetBaselineBaseDimension(IDataSeries baselineSeries)
        {
            if (baselineSeries is IOrbitSeries || baselineSeries is IWaveformSeries)
            {
                return baselineSeries[SeriesDimensionType.Duration];
            }
            else if (baselineSeries is ISpectrumSeries)
            {
                return baselineSeries[SeriesDimensionType.Frequency];
            }

            return baselineSeries[baselineSeries.BaseDimensionType];
        }
        #endregion
    }
}
