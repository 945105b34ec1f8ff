/*
 * Exports spectrum data to Excel workbooks, writing one .xlsx file per export item on a background
 * worker. For each item, DoWork opens a data reader over the configured time range and builds the
 * column layout with WriteHeader. It then appends one row per spectrum with WriteDataItem and
 * saves the report. Progress is kept per reader in ReadersProgressPercentage: reader events fill
 * the first half, a finished save sets it to 100, and GetProgressPercentage weights each reader by
 * the item count. Error, cancellation or completion is reported once, from the outer finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.DataExport.Excel;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using static ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
public class SpectrumExportExcelBackgroundWorker : BaseExportExcelBackgroundWorker
{
private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumExportExcelBackgroundWorker));
private const string COL_AMPLITUDE = "A{0}";
private const string COL_PHASE = "P{0}";
private const string COL_MAX_FREQUENCY = "Fmax";
private const string COL_MAX_ORDER = "OrdMax";
private const string COL_LINES = "Lines";
public override string ExportType => Resources.Excel_ExportType;
public override string Name { get; } = nameof(SpectrumExportExcelBackgroundWorker);

public SpectrumExportExcelBackgroundWorker(IDataHandlingDataProvider dataProvider, IReadOnlyList<ExportDataInfo> exportDataInfos, ExcelExportConfiguration exportConfiguration, string filePath) : base(dataProvider, exportDataInfos, exportConfiguration, filePath)
{
}

protected override void DoWork()
{
Exception exception = null;

try
{
DoWorkInitialization();

// The time range is computed once, from the current time, so every item in the run covers the same
// window.
var timeRanges = ExportConfiguration.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);
for (int i = 0; i < ExportDataInfos.Count; i++)
{
    // Items that are not spectrum export items are logged and skipped, but they still count in the
    // total that GetProgressPercentage divides by.
    var exportInfo = ExportDataInfos[i] as SpectrumExportDataInfo;

    if (exportInfo == null)
    {
        _logger.Error("Invalid export item. Expected spectrum export item.");
        continue;
    }

    // Get reader
    if (!TryGetDataReader(timeRanges, exportInfo, out ILantariaDataReaderWithProgress dataReader))
    {
        _logger.Error("Unable to get data reader for data item {0} with id {1}",
            exportInfo.NameWithPath, exportInfo.DataEntityIdentifier.Id);
        continue;
    }

    try
    {
        RegisterDataReaderEvents(dataReader);

        // Prepare export
        string filePath = string.Format(this.FilePath, System.IO.PathEx.SanitizeFileName(exportInfo.NameWithPath));
        NotifyProgressChanged(string.Format(Resources.Excel_ExportProgress, exportInfo.NameWithPath,
            filePath));
        XlsxExportOptions exportOptions = GetExcelReportOptions("Spectrum");

        var report = new ExportExcelReport();
        report.BeginEdit();

        // Write File Header
        WriteHeader(report, exportInfo);

        // Write File
        int lineCount = 5;
        while (dataReader.TryRead(out ILantariaDataItem dataItem))
        {

            // Returning here skips saving the file. The inner finally still releases the reader,
            // and the outer finally reports the cancellation.
            if (CancellationTokenSource.IsCancellationRequested)
            {
                // Do not show any message, as we are waiting for the runworkercancelled event
                return;
            }

            if (lineCount >= MAX_LINES)
            {
                NotifyProgressChanged(string.Format(Resources.ExcelExportWarningLimitReached, MAX_LINES), false);
                break;
            }

            // Write File content (one item per line)
            WriteDataItem(report, (ILantariaSpectrumDataItem) dataItem, exportInfo);
            lineCount++;
        }

        // Save file
        NotifyProgressChanged($"Saving file {filePath}", false);
        report.EndEdit();
        report.ExportToXlsx(filePath, exportOptions);

        // After the save, this reader counts as fully done. This replaces the value of at most 50
        // that reader progress events can set.
        ReadersProgressPercentage[dataReader] = 100;
        CurrentProgressPercentage = GetProgressPercentage();

        // Notify progress
        NotifyProgressChanged($"File {filePath} sucessfully written!", false);
    }
    finally
    {
        // This runs on success, error or cancellation, so each reader is unregistered and disposed
        // before the next item. A failing Dispose is only logged, so the loop continues.
        UnregisterDataReaderEvents(dataReader);

        try
        {
            dataReader.Dispose();
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error while closing data reader!");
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
// IsBusy is cleared before any notification, and exactly one of error, cancelled or completed is
// sent. An error takes precedence over a pending cancellation.
IsBusy = false;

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

protected override void OnDataReaderProgressChanged(ILantariaDataReaderWithProgress reader, ProgressChangedEventArgs args)
{
// Reader progress fills only half of this reader's share, so a reported 80 is stored as 40; the
// rest is added when the file is saved.
ReadersProgressPercentage[reader] = args.ProgressPercentage / 2;
CurrentProgressPercentage = GetProgressPercentage();
NotifyProgressChangedWithCurrentPercentage(false);
}

/// <summary>
/// Defines the column layout: the timestamp labelled with the configured time zone, then Fmax,
/// OrdMax and Lines. Amplitude columns A0 to A{LineCount} follow, and only A0 carries the quantity
/// name and unit. A single P0 column is added when the item has a phase dimension. For LineCount 3
/// with phase this gives 4 + 4 + 1 = 9 columns.
/// </summary>
private void WriteHeader(ExportExcelReport report, SpectrumExportDataInfo exportDataInfo)
{
report.AddPath(exportDataInfo.NameWithPath);
// Fieldname
var aDim = exportDataInfo[DimensionIdentifier.Amplitude];
var timezone = TimestampDisplayFormatter.GetTimeZoneDisplayName(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(ExportConfiguration.TimestampTimeZone), true);

report.AddDataColumn(string.Empty, Resources.ExcelExportTimestampHeader, timezone, "DateTime", typeof(DateTime));
report.AddDataColumn(string.Empty, COL_MAX_FREQUENCY, Frequency.ReferenceUnit.Symbol, COL_MAX_FREQUENCY, typeof(float));
report.AddDataColumn(string.Empty, COL_MAX_ORDER, TrackedFrequency.ReferenceUnit.Symbol, COL_MAX_ORDER, typeof(float));			
report.AddDataColumn(string.Empty, COL_LINES, String.Empty, COL_LINES, typeof(int));

report.AddDataColumn(string.Empty, aDim.PhysicalQuantity.Name, GetUnitRectifierText(aDim), string.Format(COL_AMPLITUDE, 0), typeof(float));
for (int i = 1; i < exportDataInfo.LineCount + 1; i++)
{
	report.AddDataColumn(string.Empty, string.Empty, string.Empty, string.Format(COL_AMPLITUDE, i), typeof(float));
}

var pDim = exportDataInfo[DimensionIdentifier.Phase];
if (pDim != null)
{
	report.AddDataColumn(string.Empty, pDim.PhysicalQuantity.Name, GetUnitRectifierText(pDim), string.Format(COL_PHASE, 0), typeof(float));
}
}
/// <summary>
/// Builds one row per spectrum: index 0 is the timestamp, 1 the maximum frequency, 2 the maximum
/// order and 3 the line count. One amplitude per line follows and, when both the export item and
/// the spectrum have phase, one phase per line after the amplitudes.
/// </summary>
private void WriteDataItem(ExportExcelReport report, ILantariaSpectrumDataItem spectrumDataItem, SpectrumExportDataInfo exportDataInfo)
{
int nbLine = spectrumDataItem.LinesCount;
int nbFields = nbLine + 4; // [TIMESTAMP, F, FO, LINES];

var phaseDimension = exportDataInfo[DimensionIdentifier.Phase];
var hasPhase = phaseDimension != null && spectrumDataItem.HasPhase;

if (hasPhase)
{
	nbFields += spectrumDataItem.LinesCount;
}

var item = new object[nbFields];
item[0] =
	GetDateTimeValue(spectrumDataItem.TimeStamp, ExportConfiguration.TimestampTimeZone);

// Max Freq
if (spectrumDataItem.SamplingSettings.Mode == SamplingMode.OrderTracked ||
    spectrumDataItem.IsSpeedAvailable)
{
    // Both cells take the last entry of the OrderTracked frequency values. They stay null when the
    // spectrum is neither order tracked nor has speed, and an empty array would throw on the index
    // from the end.
    var fEU = spectrumDataItem.GetFrequencyValues(SamplingMode.OrderTracked);
	item[1] = fEU[^1];
}

// Max order
if (spectrumDataItem.SamplingSettings.Mode == SamplingMode.OrderTracked ||
    spectrumDataItem.IsSpeedAvailable)
{
    var OEU = spectrumDataItem.GetFrequencyValues(SamplingMode.OrderTracked);
	item[2] = OEU[^1];
}

// Number of lines
item[3] = spectrumDataItem.LinesCount;

// Number of columns in the report
int columns = report.DataColumns.Count();
// Columns are added from the current count up to and including nbFields, each named P{i} after its
// column index. Example: 3 lines with phase gives nbFields 3 + 4 + 3 = 10, and with 9 header
// columns this adds P9 and P10.
for (int i = columns; i <= nbFields; i++)
{
	report.AddDataColumn(string.Empty, string.Empty, string.Empty, string.Format(COL_PHASE, i), typeof(float));
}

// Spectrum Amplitude item
var amplitudeDimension = exportDataInfo[DimensionIdentifier.Amplitude];

if (hasPhase)
{
	var values = spectrumDataItem.PolarValues;
	for (var i = 0; i < values.Length; i++)
	{
		var value = values[i];
		// Each value is converted from the reference unit with the spectrum's own rectifier; the
		// phase uses its separate phase rectifier.
		var convertedAmplitude = amplitudeDimension.ConvertReferenceValue(value.Amplitude, spectrumDataItem.Configuration.MeasuredDataRectifier);
		var convertedPhase = phaseDimension.ConvertReferenceValue(value.Phase, spectrumDataItem.Configuration.PhaseMeasuredDataRectifier);
		item[i + 4] = convertedAmplitude;
		// Phases start right after the last amplitude: with 3 lines, amplitudes land at indices 4
		// to 6 and phases at 7 to 9.
		item[i + 4 + nbLine] = convertedPhase;
	}
}
else
{
	var values = spectrumDataItem.AmplitudeValues;
	for (var i = 0; i < values.Length; i++)
	{
		var value = values[i];
		var convertedValue = amplitudeDimension.ConvertReferenceValue(value, spectrumDataItem.Configuration.MeasuredDataRectifier);
		item[i + 4] = convertedValue;
	}
}

report.AddDataRow(item);
}

private int GetProgressPercentage()
{
int total = ExportDataInfos.Count;
double currentProgressPercentage = 0;
foreach (var currentReaderProgressPercentage in ReadersProgressPercentage.Values)
{
// Each item is worth 100 / total percent, scaled by its reader's stored percentage. Example: 4
// items, with one reader at 100 and one at 40, give 25 + 10 = 35. The sum is truncated, not
// rounded.
currentProgressPercentage +=
100d / total* ((double)currentReaderProgressPercentage / 100);
}

return (int)currentProgressPercentage;
}
}
}
