/*
 * Exports static data for several export items into one CSV file on a background worker, using a
 * single data reader over all items. WriteHeader writes the timestamp label and one column per
 * configured dimension of each item, and returns how many columns each item takes. DoWork groups
 * items with equal timestamps into one line and walks the items in list order through
 * WriteLineUntilItemWritten. That method pads the columns of items without data using separators,
 * while WriteDataItem writes the values. Error, cancellation or completion is reported once from
 * the finally block, after the reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.DataExport.CSV;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.TimeDisplay;
using Unit = ch.AlraBex.Lantaria.Unit;

#nullable enable
// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
public class StaticDataExportCsvBackgroundWorker : BaseExportCsvBackgroundWorker
{
private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StaticDataExportCsvBackgroundWorker));

public override string ExportType => Resources.Csv_ExportType;
public override string Name { get; } = nameof(StaticDataExportCsvBackgroundWorker);

public StaticDataExportCsvBackgroundWorker(IDataHandlingDataProvider dataProvider,
    IReadOnlyList<ExportDataInfo> exportDataInfos, CsvExportConfiguration plotExportConfiguration, string filePath,
    Func<DataType, string, string, string> timeColumnHeaderGetter,
    Func<DataType, string, string, string, PhysicalQuantity, Unit, Rectifier, string> floatColumnHeaderGetter) : base(
    dataProvider, exportDataInfos, plotExportConfiguration, filePath, timeColumnHeaderGetter, floatColumnHeaderGetter)
{
}

protected override void DoWork()
{
Exception? exception = null;
ILantariaDataReaderWithProgress? lantariaDataReaderWithProgress = null;
try
{
DoWorkInitialization();

// The separator char is turned into a string with the invariant culture. Every column after the
// timestamp, including the first data column, is preceded by it.
var separator = ExportConfiguration.CsvSeparator.ToString(CultureInfo.InvariantCulture);

IEnumerable<TimeRange> timeRanges =
    ExportConfiguration.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);
if (TryGetDataReader(timeRanges, ExportDataInfos, out lantariaDataReaderWithProgress))
{
    RegisterDataReaderEvents(lantariaDataReaderWithProgress);
    // FileMode.Create overwrites an existing file. The using block also closes the stream on
    // cancellation, leaving the part written so far.
    using (Stream stream = new SafeFinalizerFileStream(FilePath, FileMode.Create))
    {
        WriteHeader(stream, ExportDataInfos, separator, out int[] seriesDimensionsCount);

        // These three values track the line being built across reads. currentExportDataInfo is the
        // index of the next item column to fill, with 0 meaning no line is open. lineTimeStamp
        // holds the open line's timestamp, and lineIsComplete says whether the last line was
        // ended.
        var currentExportDataInfo = 0;
        var lineIsComplete = false;
        object? lineTimeStamp = null;
        while (lantariaDataReaderWithProgress.TryRead(out var dataItem))
        {
            if (CancellationTokenSource.IsCancellationRequested)
            {
                // Do not show any message, as we are waiting for the runworkercancelled event
                return;
            }

            // A new timestamp closes the current partial line, padding the remaining items
            if (currentExportDataInfo != 0 && !Equals(lineTimeStamp, dataItem.TimeStamp))
            {
                // A null item never matches, so every remaining item's columns are filled with
                // separators up to the end of the list.
                _ = WriteLineUntilItemWritten(currentExportDataInfo, seriesDimensionsCount, null, stream, separator, out _);
                WriteEndOfLine(stream);
                lineIsComplete = true;
                currentExportDataInfo = 0;
            }

            // Open a new line
            if (currentExportDataInfo == 0)
            {
                // The timestamp is the first cell of the line and has no leading separator.
                WriteDateTimeValue(stream, dataItem.TimeStamp, ExportConfiguration.TimestampTimeZone);
                lineIsComplete = false;
                lineTimeStamp = dataItem.TimeStamp;
            }

            // write all the empty spaces until for the current export data we have the data item
            currentExportDataInfo = WriteLineUntilItemWritten(currentExportDataInfo, seriesDimensionsCount, dataItem,
                stream, separator, out var dataItemWritten);

            // Write the end of line when all the current item are written
            if (currentExportDataInfo == ExportDataInfos.Count)
            {
                // Every item column has been filled, so the line ends and the next read opens a
                // new line, even with the same timestamp.
                WriteEndOfLine(stream);
                lineIsComplete = true;
                currentExportDataInfo = 0;
            }


            // Timestamp does not belong to an export data item, we need to flush the entire line and find the next data item!
            // This will start a new line
            if (!dataItemWritten)
            {
                // This is reached when the item's column lies before the current position.
                // Example: items [A, B] with reads A@t, A@t. The second A walks past B, the line
                // ends, then a new line with timestamp t is opened here and A is written at index
                // 0.
                WriteDateTimeValue(stream, dataItem.TimeStamp, ExportConfiguration.TimestampTimeZone);
                lineIsComplete = false;

                // Find next data item !
                currentExportDataInfo = WriteLineUntilItemWritten(currentExportDataInfo, seriesDimensionsCount, dataItem, stream,
                    separator, out dataItemWritten);
                // A second miss means the identifier matched none of the export items; it is only
                // logged and the export continues.
                if (!dataItemWritten)
                {
                    _logger.Error(
                        "Something went wrong while exporting data. Expected same item to be found at least two times!");
                }
            }
        }

        // Pads and ends a last line that was left open when the reader ran out.
        if (!lineIsComplete)
        {
            _ = WriteLineUntilItemWritten(currentExportDataInfo, seriesDimensionsCount, null, stream, separator, out _);
            WriteEndOfLine(stream);
        }
    }
}
}
catch (Exception ex)
{
_logger.Error(ex);
exception = ex;
}
finally
{
IsBusy = false;

// The reader is disposed in every outcome, including the early return on cancellation.
lantariaDataReaderWithProgress?.Dispose();

if (exception != null)
{
_logger.Error(exception);
NotifyRunWorkerError(exception.Message);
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
/// Iterates through the <paramref name="seriesDimensionsCount"/> and for each empty series will write the LinesSeparatorChar.
/// Will stop when the <paramref name="dataItem"/> is null or the item has been written to the <paramref name="stream"/>
/// </summary>
/// <param name="entityFound">Indicated if the item (bool) or if not provided writing end of line</param>
/// <returns>The current export data info, useful for the next round.</returns>
private int WriteLineUntilItemWritten(int currentExportDataInfo, IReadOnlyList<int> seriesDimensionsCount,
    ILantariaDataItem? dataItem, Stream stream, string separator, out bool entityFound)
{
entityFound = false;
// The loop variable is the parameter itself, so the returned value is the index after the written
// item, or Count when the walk reached the end. Example: with seriesDimensionsCount [2, 1, 3],
// start 0 and an item matching index 1, it writes 2 separators, then the item, and returns 2.
for (; currentExportDataInfo < ExportDataInfos.Count; currentExportDataInfo++)
{
// Identifiers are compared without revision, so data of any revision of an entity lands in that
// entity's column.
if (dataItem != null && DataEntityIdentifierWithoutRevisionComparer.Instance.Equals(
ExportDataInfos[currentExportDataInfo].DataEntityIdentifier, dataItem.EntityIdentifier))
{
entityFound = true;
WriteDataItem(stream, dataItem, ExportDataInfos[currentExportDataInfo], separator);
// This is incremented by hand because break skips the loop's own increment.
currentExportDataInfo++;
break;
}

for (var j = 0; j < seriesDimensionsCount[currentExportDataInfo]; j++)
{
WriteTextToStream(stream, separator);
}
}

return currentExportDataInfo;
}

private void WriteHeader(Stream stream, IReadOnlyList<ExportDataInfo> exportDataInfos, string separator,
out int[] seriesDimensionsCount)
{
var dataItemCount = exportDataInfos.Count;
// Each count starts at 1 for the amplitude, plus 1 each for a phase and a frequency dimension.
// WriteLineUntilItemWritten pads with these counts, so they must match the number of cells
// WriteDataItem writes.
seriesDimensionsCount = new int[dataItemCount];
string timezone =
    TimestampDisplayFormatter.GetTimeZoneDisplayName(
        TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(ExportConfiguration.TimestampTimeZone), true);
// The first header cell combines the timestamp label and the time zone name, matching the
// timestamp written first on each data line.
WriteTextToStream(stream, Resources.ExcelExportTimestampHeader + ": " + timezone);

for (var index = 0; index < exportDataInfos.Count; index++)
{
var item = exportDataInfos[index];

var amplitudeDim = item[DimensionIdentifier.Amplitude];
// The amplitude dimension is used without a null check, so an export item without one would throw
// here.
string header = GetFloatColumnHeaderText(item.DataType, null, item.NameWithPath, amplitudeDim.Name,
amplitudeDim.PhysicalQuantity, amplitudeDim.Unit, amplitudeDim.Rectifier);
WriteTextToStream(stream, separator);
WriteTextToStream(stream, header);
seriesDimensionsCount[index]++;

var phaseDimension = item[DimensionIdentifier.Phase];
if (phaseDimension != null)
{
header = GetFloatColumnHeaderText(item.DataType, null, item.NameWithPath, phaseDimension.Name,
phaseDimension.PhysicalQuantity, phaseDimension.Unit, phaseDimension.Rectifier);
WriteTextToStream(stream, separator);
WriteTextToStream(stream, header);
seriesDimensionsCount[index] += 1;
}

var frequencyDimension = item[DimensionIdentifier.Frequency];
if (frequencyDimension != null)
{
header = GetFloatColumnHeaderText(item.DataType, null, item.NameWithPath, frequencyDimension.Name,
frequencyDimension.PhysicalQuantity, frequencyDimension.Unit, frequencyDimension.Rectifier);
WriteTextToStream(stream, separator);
WriteTextToStream(stream, header);
seriesDimensionsCount[index] += 1;
}
}

WriteEndOfLine(stream);
}

private static void WriteDataItem(Stream stream, ILantariaDataItem dataItem, ExportDataInfo exportDataInfo,
string separator)
{
WriteTextToStream(stream, separator);
// The amplitude is converted with the item's measured-data rectifier, while the frequency below
// passes no rectifier.
var amplitude = exportDataInfo[DimensionIdentifier.Amplitude].ConvertReferenceValue(dataItem.GetAmplitude(),
dataItem.Configuration.MeasuredDataRectifier);
WriteFloatValue(stream, amplitude);
// Each configured dimension gets its column, as in the header; its value only when the item
// carries it.
if (exportDataInfo[DimensionIdentifier.Phase] is { } phaseDimensionInfo)
{
WriteTextToStream(stream, separator);
// An item that is not a vector item leaves the phase cell empty but keeps its separator, so later
// columns stay aligned with the header.
if (dataItem is ILantariaVectorDataItem vectorDataItem)
{
var phase = phaseDimensionInfo.ConvertReferenceValue(vectorDataItem.Value.Phase,
vectorDataItem.Configuration.PhaseMeasuredDataRectifier);
WriteFloatValue(stream, phase);
}
}

if (exportDataInfo[DimensionIdentifier.Frequency] is { } frequencyDimensionInfo)
{
WriteTextToStream(stream, separator);
// Only frequency-line items fill this cell; for other items the cell stays empty after its
// separator.
if (dataItem is ILantariaFrequencyLineDataItem frequencyItem)
{
var frequency = frequencyDimensionInfo.ConvertReferenceValue(frequencyItem.Value.Frequency, null);
WriteFloatValue(stream, frequency);
}
}
}


}
}
