/*
 * Exports spectrum data to CSV files, one per export entry, running on a background worker. DoWork
 * walks the export entries and skips any that are not spectrum entries or whose data reader cannot
 * be obtained. For each remaining entry it writes a header, then streams every spectrum item read
 * into one CSV row. The file layout is a title line, a column-name line and a unit line, followed
 * by the data rows. OnDataReaderProgressChanged combines each reader's percentage into one overall
 * value. Cancellation stops writing, and one final notification (error, cancelled or completed) is
 * sent from the outer finally.
 */
#region

using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.DataExport.CSV;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using static ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

/// <summary>
/// Writes each spectrum as a single row: timestamp, highest fixed-frequency value, highest
/// order-tracked value, line count, then the amplitude values and optionally the phase values.
/// </summary>
public class SpectrumExportCsvBackgroundWorker : BaseExportCsvBackgroundWorker
{
    private const string COL_TIMESTAMP = "Timestamp";
    private const string COL_MAX_FREQUENCY = "Fmax";
    private const string COL_MAX_ORDER = "OrdMax";
    private const string COL_LINES = "Lines";

    /// <summary>
    /// Joins a unit symbol and a rectifier abbreviation in the unit row, as in
    /// "symbol/abbreviation".
    /// </summary>
    private const string UNIT_RECTIFIER_SEPARATOR = "/";

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumExportCsvBackgroundWorker));

    public override string ExportType => Resources.Csv_ExportType;

    public override string Name { get; } = "Spectrum";

    public SpectrumExportCsvBackgroundWorker(IDataHandlingDataProvider dataProvider,
        IReadOnlyList<ExportDataInfo> exportDataInfos,
        CsvExportConfiguration plotExportConfiguration,
        string filePath,
        Func<DataType, string, string, string> timeColumnHeaderGetter,
        Func<DataType, string, string, string, PhysicalQuantity, Unit, Rectifier, string> floatColumnHeaderGetter) :
        base(dataProvider, exportDataInfos, plotExportConfiguration, filePath, timeColumnHeaderGetter,
            floatColumnHeaderGetter)
    {
    }

    protected override void DoWork()
    {
        Exception? exception = null;
        try
        {
            DoWorkInitialization();

            var separator = ExportConfiguration.CsvSeparator.ToString(CultureInfo.InvariantCulture);
            // The time range is computed once, before the loop, so every entity is exported over
            // the same window.
            var timeRanges = ExportConfiguration.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);

            for (var i = 0; i < ExportDataInfos.Count; i++)
            {
                // Wrong-typed entries are only logged and skipped, so the remaining entries are
                // still exported.
                if (ExportDataInfos[i] is not SpectrumExportDataInfo spectrumExportDataInfo)
                {
                    _logger.Error(
                        $"{nameof(DoWork)}: Type of export data info is not {nameof(SpectrumExportDataInfo)} => skipping export",
                        []);
                    continue;
                }

                if (!TryGetDataReader(timeRanges, spectrumExportDataInfo, out var lantariaDataReader))
                {
                    _logger.Error($"{nameof(DoWork)}: Data reader for entity '{spectrumExportDataInfo.NameWithPath}' " +
                                  $"with identifier '{spectrumExportDataInfo.DataEntityIdentifier.Id}' could not be loaded => skipping export",
                        []);
                    continue;
                }

                try
                {
                    RegisterDataReaderEvents(lantariaDataReader);
                    // FilePath is used as a format pattern, and the sanitized entity name is
                    // inserted at its placeholder.
                    var filePath = string.Format(FilePath,
                        System.IO.PathEx.SanitizeFileName(spectrumExportDataInfo.NameWithPath));
                    NotifyProgressChanged(
                        string.Format(Resources.Csv_ExportProgress, spectrumExportDataInfo.NameWithPath,
                            filePath), false);
                    // FileMode.Create truncates any existing file at this path.
                    using var stream = new SafeFinalizerFileStream(filePath, FileMode.Create);

                    WriteHeader(stream, spectrumExportDataInfo, separator);

                    while (lantariaDataReader.TryRead(out var lantariaDataItem))
                    {
                        if (CancellationTokenSource.IsCancellationRequested)
                        {
                            // Returning here still runs both finally blocks, so the reader is
                            // unregistered and disposed and cancellation is reported; the file
                            // keeps the rows written so far.
                            return;
                        }

                        // The cast expects spectrum items; any other item type throws, which the
                        // outer catch turns into an error for the whole export.
                        WriteDataItem(stream, (ILantariaSpectrumDataItem) lantariaDataItem!, spectrumExportDataInfo, separator);
                    }
                }
                finally
                {
                    // Events are detached before disposal so a disposing reader no longer reaches
                    // the progress handler.
                    UnregisterDataReaderEvents(lantariaDataReader);
                    // Disposal failures are logged and swallowed so the loop moves on to the next
                    // entry.
                    try
                    {
                        lantariaDataReader.Dispose();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e,
                            $"{nameof(DoWork)}: Error while disposing data reader for entity '{spectrumExportDataInfo.NameWithPath}' " +
                            $"with identifier '{spectrumExportDataInfo.DataEntityIdentifier.Id}'", []);
                    }
                }
            }
        }
        catch (Exception e)
        {
            _logger.Error(e);
            // Any exception escaping an entry ends the whole export; remaining entries are not
            // processed, and the finally reports an error instead of completion.
            exception = e;
        }
        finally
        {
            IsBusy = false;
            // Error takes priority over cancellation, which takes priority over completion.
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

    protected override void OnDataReaderProgressChanged(ILantariaDataReaderWithProgress reader,
        ProgressChangedEventArgs args)
    {
        // Keeps only the latest percentage per reader; readers that never report add nothing.
        ReadersProgressPercentage[reader] = args.ProgressPercentage;

        var nbInfos = ExportDataInfos.Count;
        var count = 0.0;
        foreach (var readerPercentage in ReadersProgressPercentage.Values)
        {
            // Each reader contributes at most 100 divided by the entry count. With 4 entries,
            // readers at 50% and 100% give 12.5 + 25 = 37.5.
            count += 100.0 / nbInfos * (readerPercentage / 100.0);
        }

        // The cast truncates, so 37.5 is reported as 37.
        CurrentProgressPercentage = (int) count;
        NotifyProgressChangedWithCurrentPercentage(false);
    }

    /// <summary>
    /// Writes three lines: a title line, a column-name line and a unit line. The last line is not
    /// terminated here, because each data row starts with its own line break.
    /// </summary>
    private static void WriteHeader(Stream stream, SpectrumExportDataInfo exportDataInfo, string separator)
    {
        var amplitudeExportDataDimensionInfo = exportDataInfo[DimensionIdentifier.Amplitude];
        var phaseExportDataDimensionInfo = exportDataInfo[DimensionIdentifier.Phase];
        // Phase columns appear in the header only when the entry defines a phase dimension.
        var isPhaseEnabled = phaseExportDataDimensionInfo != null;

        WriteTextToStream(stream, "Spectrums");
        WriteTextToStream(stream, separator);
        WriteTextToStream(stream, exportDataInfo.NameWithPath);
        WriteEndOfLine(stream);

        // Timestamp
        WriteTextToStream(stream, COL_TIMESTAMP);
        WriteTextToStream(stream, separator);

        // Fs
        WriteTextToStream(stream, "FSmax");
        WriteTextToStream(stream, separator);

        // SR
        WriteTextToStream(stream, "SRmax");
        WriteTextToStream(stream, separator);

        // Ampl
        WriteTextToStream(stream, COL_LINES);
        WriteTextToStream(stream, separator);
        WriteTextToStream(stream, amplitudeExportDataDimensionInfo.PhysicalQuantity.Name);
        if (isPhaseEnabled)
        {
            // Places the phase name LineCount + 1 columns to the right of the amplitude name.
            for (var i = 0; i < exportDataInfo.LineCount + 1; i++)
            {
                WriteTextToStream(stream, separator);
            }

            WriteTextToStream(stream, phaseExportDataDimensionInfo!.PhysicalQuantity.Name);
        }

        WriteEndOfLine(stream);

        // Time
        WriteTextToStream(stream, separator);

        // Fs
        WriteTextToStream(stream, PhysicalQuantities.Frequency.ReferenceUnit.Symbol);
        // The unit row leaves the timestamp and line-count cells empty and gives reference unit
        // symbols for the two maximum columns.
        WriteTextToStream(stream, separator);

        // SRmax
        WriteTextToStream(stream, PhysicalQuantities.TrackedFrequency.ReferenceUnit.Symbol);
        WriteTextToStream(stream, separator);

        //Lines
        WriteTextToStream(stream, separator);

        // The amplitude unit sits directly below the amplitude name.
        WriteUnitAndRectifier(stream, amplitudeExportDataDimensionInfo);
        if (isPhaseEnabled)
        {
            // Uses the same spacing as the name line, so the phase unit falls under the phase
            // name.
            for (var i = 0; i < exportDataInfo.LineCount + 1; i++)
            {
                WriteTextToStream(stream, separator);
            }

            WriteUnitAndRectifier(stream, phaseExportDataDimensionInfo!);
        }
    }

    /// <summary>
    /// Appends "/abbreviation" only when a rectifier is set; otherwise only the unit symbol is
    /// written.
    /// </summary>
    private static void WriteUnitAndRectifier(Stream stream, ExportDataDimensionInfo exportDataDimensionInfo)
    {
        WriteTextToStream(stream, exportDataDimensionInfo.Unit.Symbol);

        if (exportDataDimensionInfo.Rectifier != null)
        {
            WriteTextToStream(stream, UNIT_RECTIFIER_SEPARATOR);
            WriteTextToStream(stream, exportDataDimensionInfo.Rectifier.Abbreviation);
        }
    }

    private void WriteDataItem(Stream stream, ILantariaSpectrumDataItem spectrumDataItem, ExportDataInfo exportDataInfo,
        string separator)
    {
        // Starting each row with a line break ends the previous line. The header needs no trailing
        // break, and the file ends without one.
        WriteEndOfLine(stream);

        // Timestamp
        WriteDateTimeValue(stream, spectrumDataItem.TimeStamp, ExportConfiguration.TimestampTimeZone);
        WriteTextToStream(stream, separator);

        // Fs
        if (spectrumDataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency || spectrumDataItem.IsSpeedAvailable)
        {
            // Filled when the item is fixed-frequency sampled or speed is available; otherwise the
            // cell stays empty. The last frequency value is written as the maximum.
            var xAxisValues = spectrumDataItem.GetFrequencyValues(SamplingMode.FixedFrequency);
            WriteTextToStream(stream, xAxisValues.Last().ToString(CultureInfo.InvariantCulture));
        }

        WriteTextToStream(stream, separator);

        // SR
        if (spectrumDataItem.SamplingSettings.Mode == SamplingMode.OrderTracked || spectrumDataItem.IsSpeedAvailable)
        {
            // Same rule for the order-tracked column, using the order-tracked axis.
            var xAxisValues = spectrumDataItem.GetFrequencyValues(SamplingMode.OrderTracked);
            WriteTextToStream(stream, xAxisValues.Last().ToString(CultureInfo.InvariantCulture));
        }

        WriteTextToStream(stream, separator);

        //FF
        WriteTextToStream(stream, spectrumDataItem.LinesCount.ToString());

        var amplitudeExportDataDimensionInfo = exportDataInfo[DimensionIdentifier.Amplitude];
        var phaseExportDataDimensionInfo = exportDataInfo[DimensionIdentifier.Phase];
        // Phase values are written only when both the export entry and the item have phase.
        // Otherwise only amplitudes follow, and the row ends before the header's phase columns.
        if (phaseExportDataDimensionInfo != null && spectrumDataItem.HasPhase)
        {
            var polarValues = spectrumDataItem.PolarValues;

            foreach (var polarValue in polarValues)
            {
                WriteTextToStream(stream, separator);
                // Converts from the reference value into the export unit, using the item's
                // measured-data rectifier.
                var value = amplitudeExportDataDimensionInfo.ConvertReferenceValue(polarValue.Amplitude,
                    spectrumDataItem.Configuration.MeasuredDataRectifier);
                WriteFloatValue(stream, value);
            }

            // A second pass over the same polar values puts all phases after all amplitudes,
            // matching the header order.
            foreach (var polarValue in polarValues)
            {
                WriteTextToStream(stream, separator);
                // Phase conversion uses the separate phase rectifier, not the amplitude one.
                var value = phaseExportDataDimensionInfo.ConvertReferenceValue(polarValue.Phase,
                    spectrumDataItem.Configuration.PhaseMeasuredDataRectifier);
                WriteFloatValue(stream, value);
            }
        }
        else
        {
            // Without phase, plain amplitude values are converted with the same amplitude
            // rectifier.
            foreach (var value in spectrumDataItem.AmplitudeValues)
            {
                WriteTextToStream(stream, separator);
                var convertedvalue = amplitudeExportDataDimensionInfo.ConvertReferenceValue(value,
                    spectrumDataItem.Configuration.MeasuredDataRectifier);
                WriteFloatValue(stream, convertedvalue);
            }
        }
    }
}
