using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.TimeDisplay;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// This class represents the background worker associated with Static Data Export to the Exce file format.
    /// </summary>
    public class StaticDataExportExcelBackgroundWorker : ch.AlraBex.Lantaria.Client.Plot.DataExport.Excel.BaseExportExcelBackgroundWorker
    {
        //--------------------------------------------------------------------
        // c o n s t a n t   f i e l d s

        /// <summary>
        /// The logger associated with the <see cref="StaticDataExportExcelBackgroundWorker"/> class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StaticDataExportExcelBackgroundWorker));

        /// <summary>
        /// Gets the export type.
        /// </summary>
        /// <value>The export type.</value>
        public override string ExportType => Resources.Excel_ExportType;

        public override string Name { get; } = nameof(StaticDataExportExcelBackgroundWorker);

        //--------------------------------------------------------------------
        // c o n s t r u c t o r s

        /// <summary>
        /// Initializes a new instance of the <see cref="StaticDataExportExcelBackgroundWorker"/> class.
        /// </summary>
        /// <param name="dataProvider">The DataSource provider.</param>
        /// <param name="exportDataInfos">The export data infos.</param>
        /// <param name="exportConfiguration">The export configuration.</param>
        /// <param name="filePath">The file path.</param>
        public StaticDataExportExcelBackgroundWorker(IDataHandlingDataProvider dataProvider, IReadOnlyList<ExportDataInfo> exportDataInfos, ExcelExportConfiguration exportConfiguration, string filePath)
            : base(dataProvider, exportDataInfos, exportConfiguration, filePath)
        {
        }

        //--------------------------------------------------------------------
        // o v e r r i d e d   m e t h o d s

        /// <summary>
        /// Performs the export of the static data to the Excel file.
        /// </summary>
        protected override void DoWork()
        {
            // Set only by the catch below, so the finally block can tell a failure apart from a
            // cancellation or a normal end and report exactly one of them.
            Exception error = null;
            ILantariaDataReaderWithProgress rawReader = null;
            try
            {
                DoWorkInitialization();

                //get all periode relevant timeranges
                IEnumerable<TimeRange> timeranges = ExportConfiguration.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);

                // When no reader can be obtained, nothing is written and the finally block still
                // reports completion.
                if (TryGetDataReader(timeranges, ExportDataInfos, out rawReader))
                {
                    RegisterDataReaderEvents(rawReader);

                    // We instanciate the ExcelReport that will write the data into the Excel worksheet.
                    XlsxExportOptions reportOptions = GetExcelReportOptions("ExcelOptions_title");
                    var excelReport = new ExportExcelReport();
                    excelReport.BeginEdit();

                    int columnsNumber;
                    int[] startColumns;
                    WriteHeader(excelReport, ExportDataInfos, out columnsNumber, out startColumns);

                    // The line counter starts above zero to reserve header lines and margins, so
                    // the MAX_LINES check counts them along with the data rows.
                    int lineCount = ExportDataInfos.Count + 5; // The first export data info have already been retrieved, so we add 1. Then, we give two lines empty margin all around the report.
                    int currentExportDataInfo = 0;

                    object[] row = new object[columnsNumber];
                    bool lineAdded = false;
                    DateTime lineTimeStamp = default;
                    // Rows are built by walking ExportDataInfos in order while items arrive. This
                    // relies on the reader returning items sorted by timestamp first, then in the
                    // same entity order as ExportDataInfos.
                    while (rawReader.TryRead(out ILantariaDataItem dataItem))
                    {
                        if (CancellationTokenSource.IsCancellationRequested)
                        {
                            // Leaving here still runs the finally block, which reports
                            // cancellation. The partly built report is never written to disk.
                            return;
                        }

                        // A new timestamp closes the current partial row
                        if (currentExportDataInfo != 0 && lineTimeStamp != dataItem.TimeStamp)
                        {
                            excelReport.AddDataRow(row);
                            lineAdded = true;

                            row = new object[columnsNumber];
                            lineCount++;
                            currentExportDataInfo = 0;
                        }

                        // Once the limit is reached, the loop stops and the rows gathered so far
                        // are still exported. The user only gets a progress warning, not an error.
                        if (lineCount >= MAX_LINES)
                        {
                            NotifyProgressChanged(string.Format(Resources.ExcelExportWarningLimitReached, MAX_LINES), false);
                            break;
                        }

                        // The timestamp cell is set only when a new row starts. Every later cell
                        // in that row has the same timestamp.
                        if (currentExportDataInfo == 0)
                        {
                            row[0] = GetDateTimeValue(dataItem.TimeStamp, ExportConfiguration.TimestampTimeZone);
                            lineAdded = false;
                            lineTimeStamp = dataItem.TimeStamp;
                        }

                        // Searches forward from the current entity. If a match is found, the
                        // returned index points just past it. If not, the index comes back equal
                        // to ExportDataInfos.Count.
                        currentExportDataInfo = WriteLineUntilItemWritten(currentExportDataInfo, dataItem, row, startColumns, out bool entityFound);

                        // With no match, the index also reaches Count, so an unfinished row is
                        // flushed here with gaps left as null cells. The unmatched item is then
                        // retried below on a fresh row.
                        if (currentExportDataInfo == ExportDataInfos.Count)
                        {
                            excelReport.AddDataRow(row);
                            lineAdded = true;

                            row = new object[columnsNumber];
                            lineCount++;
                            currentExportDataInfo = 0;
                        }

                        // The retry searches from index 0 only when the flush above reset the
                        // counter. Otherwise it goes on from the current position.
                        if (!entityFound)
                        {
                            // Except the first export data info which is a special case, this should never happen
                            // as long as the raw reader give data sorted by time first then by entityIdentifier
                            row[0] = GetDateTimeValue(dataItem.TimeStamp, ExportConfiguration.TimestampTimeZone);
                            lineAdded = false;

                            // An item that matches no entity at all is logged and dropped. Its
                            // timestamp stays in the row that has just been started.
                            currentExportDataInfo = WriteLineUntilItemWritten(currentExportDataInfo, dataItem, row, startColumns, out bool customEntityFound);

                            if (!customEntityFound)
                            {
                                _logger.Error("Encountered DataItem not matching any expected column");
                            }
                        }
                    }

                    // Flushes the trailing partial row. If the loop ended right after a flush,
                    // lineAdded is true and no empty row is added.
                    if (!lineAdded)
                    {
                        // We add the incomplete line, filled with empty values to complete it
                        excelReport.AddDataRow(row);
                    }

                    NotifyProgressChanged(Resources.ExcelExportWriteHeaders, false);
                    excelReport.EndEdit();
                    excelReport.ExportToXlsx(FilePath, reportOptions);
                    CurrentProgressPercentage = 100;
                    NotifyProgressChanged(Resources.ExcelExportWriteComplete, false);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                error = ex;
            }
            finally
            {
                // The reader is disposed whether the export finished, was cancelled or failed.
                IsBusy = false;
                rawReader?.Dispose();

                // NotifyRunWorkerCompleted -> One shot type notification
                // It could have already been cancelled / failed
                if (error != null)
                {
                    _logger.Error(error);

                    NotifyRunWorkerError(error.Message);
                }
                else if (CancellationTokenSource.IsCancellationRequested)
                {
                    NotifyRunWorkerCancelled();
                }
                else
                {
                    NotifyRunWorkerCompleted();
                }
            }
        }

        /// <summary>
        /// Writes the data item value in each row column if the dataitem entityIdentifier match the exportDataInfo.
        /// Shift currentExportDataInfo to the next exportDataInfo if the data item entityIdentifier match the exportDataInfo.
        /// Can shift up to two columns if both phase and frequency are filled in the export data info.
        /// </summary>
        /// <returns>The index of the current export data info in the list of export data infos.</returns>
        private int WriteLineUntilItemWritten(int currentExportDataInfo, ILantariaDataItem dataItem, object[] row, int[] startColumns, out bool entityFound)
        {
            // Stops at the first matching entity, so each item fills exactly one entity's columns
            // even when identifiers repeat in the list.
            entityFound = false;
            for (; currentExportDataInfo < ExportDataInfos.Count; currentExportDataInfo++)
            {
                // Identifiers are compared without their revision, so items recorded under another
                // revision of the same entity still land in its columns.
                if (DataEntityIdentifierWithoutRevisionComparer.Instance.Equals(ExportDataInfos[currentExportDataInfo].DataEntityIdentifier, dataItem.EntityIdentifier))
                {
                    entityFound = true;
                    WriteDataItem(row, startColumns[currentExportDataInfo], dataItem, ExportDataInfos[currentExportDataInfo]);

                    // Shift to the next export data info because one entry match
                    currentExportDataInfo++;
                    break;
                }
            }

            return currentExportDataInfo;
        }

        /// <summary>
        /// Adds the timestamp column, then one amplitude column per entity, plus a phase column and
        /// a frequency column when those dimensions exist. startColumns[i] records where entity i
        /// begins. For example, with entity 0 having amplitude and phase and entity 1 having
        /// amplitude only, startColumns is {1, 3} and numberOfColumns is 4.
        /// </summary>
        private void WriteHeader(ExportExcelReport report, IReadOnlyList<ExportDataInfo> exportDataInfos, out int numberOfColumns, out int[] startColumns)
        {
            int exportDataInfosCount = exportDataInfos.Count;
            startColumns = new int[exportDataInfosCount];

            string timezoneDisplayName = TimestampDisplayFormatter.GetTimeZoneDisplayName(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(ExportConfiguration.TimestampTimeZone), true);
            report.AddDataColumn(
                    path: string.Empty,
                    dimension: Resources.ExcelExportTimestampHeader,
                    unit: timezoneDisplayName,
                    name: ExportHelper.GetTimeColumnHeader(DataType.Undefined, string.Empty, Resources.ExcelExportTimestampHeader),
                    typeof(DateTime));

            // Column 0 holds the timestamp, so the first entity starts at 1.
            numberOfColumns = 1; // The first columns is for the timestamp

            for (int i = 0; i < exportDataInfos.Count; i++)
            {
                startColumns[i] = numberOfColumns;

                ExportDataInfo exportDataInfo = exportDataInfos[i];

                report.AddPath(exportDataInfo.NameWithPath);

                // Amplitude is required here. A null amplitude dimension would throw when its name
                // is read.
                ExportDataDimensionInfo amplitudeDimension = exportDataInfo[DimensionIdentifier.Amplitude];
                report.AddDataColumn(
                        path: GetDimensionText(i, amplitudeDimension),
                        dimension: GetPhysicalQuantityText(amplitudeDimension),
                        unit: GetUnitRectifierText(amplitudeDimension),
                        name: $"{amplitudeDimension.Name}{ExportHelper.COLUMNHEADER_SEPARATOR}{exportDataInfo.DataEntityIdentifier.Id}",
                        typeof(float));

                numberOfColumns++;

                ExportDataDimensionInfo phaseDimension = exportDataInfo[DimensionIdentifier.Phase];
                if (phaseDimension != null)
                {
                    report.AddDataColumn(
                        path: GetDimensionText(i, phaseDimension),
                        dimension: GetPhysicalQuantityText(phaseDimension),
                        unit: GetUnitRectifierText(phaseDimension),
                        name: $"{phaseDimension.Name}{ExportHelper.COLUMNHEADER_SEPARATOR}{exportDataInfo.DataEntityIdentifier.Id}",
                        typeof(float));

                    numberOfColumns++;
                }

                ExportDataDimensionInfo frequencyDimension = exportDataInfo[DimensionIdentifier.Frequency];
                if (frequencyDimension != null)
                {
                    report.AddDataColumn(
                        path: GetDimensionText(i, frequencyDimension),
                        dimension: GetPhysicalQuantityText(frequencyDimension),
                        unit: GetUnitRectifierText(frequencyDimension),
                        name: $"{frequencyDimension.Name}{ExportHelper.COLUMNHEADER_SEPARATOR}{exportDataInfo.DataEntityIdentifier.Id}",
                        typeof(float));

                    numberOfColumns++;
                }
            }
        }

        /// <summary>
        /// The index is shown 1-based. For example, index 0 with dimension name "Amplitude" gives
        /// "1\Amplitude".
        /// </summary>
        private static string GetDimensionText(int dimensionIndex, ExportDataDimensionInfo dimension)
        {
            return $"{dimensionIndex + 1}{ExportHelper.COLUMNHEADER_SEPARATOR}{dimension.Name}";
        }

        private static string GetPhysicalQuantityText(ExportDataDimensionInfo dimension)
        {
            return dimension.PhysicalQuantity != null ? dimension.PhysicalQuantity.Name : string.Empty;
        }

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="row">List where the data ara written</param>
        /// <param name="columnStartIndex">Index at which the data begins.</param>
        /// <param name="dataItem">Item containing the data.</param>
        /// <param name="exportDataInfo">Export data info needed for convert.</param>
        private static void WriteDataItem(IList<object> row, int columnStartIndex, ILantariaDataItem dataItem, ExportDataInfo exportDataInfo)
        {
            int columnIndex = columnStartIndex;

            // we write the amplitude value in the first column
            ExportDataDimensionInfo amplitudeDimension = exportDataInfo[DimensionIdentifier.Amplitude];
            // Relies on the same column order as WriteHeader: amplitude, then phase, then
            // frequency.
            row[columnIndex++] = amplitudeDimension.ConvertReferenceValue(dataItem.GetAmplitude(), dataItem.Configuration.MeasuredDataRectifier);

            ILantariaVectorDataItem vectorDataItem = dataItem as ILantariaVectorDataItem;
            ExportDataDimensionInfo phaseDimension = exportDataInfo[DimensionIdentifier.Phase];
            // Phase is written only if the item carries a vector value and the column exists. A
            // non-vector item leaves the phase cell null, so the frequency cell does not shift.
            if (vectorDataItem != null && phaseDimension != null)
            {
                // we write the phase value in the second column
                row[columnIndex] = phaseDimension.ConvertReferenceValue(vectorDataItem.Value.Phase, vectorDataItem.Configuration.PhaseMeasuredDataRectifier);
            }

            if (phaseDimension != null)
            {
                columnIndex++;
            }

            ILantariaFrequencyLineDataItem frequencyLineDataItem = dataItem as ILantariaFrequencyLineDataItem;
            ExportDataDimensionInfo frequencyDimension = exportDataInfo[DimensionIdentifier.Frequency];
            // If a phase column exists, columnIndex has moved past it even when this item had no
            // phase, so the frequency value lands in the frequency column.
            if (frequencyLineDataItem != null && frequencyDimension != null)
            {
                // we write the frequency value in the next column
                row[columnIndex] = frequencyDimension.ConvertReferenceValue(frequencyLineDataItem.Value.Frequency, null);
            }
        }
    }
}
