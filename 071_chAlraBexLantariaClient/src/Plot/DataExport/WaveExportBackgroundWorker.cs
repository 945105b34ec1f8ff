/*
 * Exports each waveform selected for export to its own mono IEEE-float .wav file in the
 * destination folder. DoWork turns the configured time range options into UTC ranges.
 * GetDataReaders then opens one historical reader per waveform, filtered by entity and valid
 * ranges. Each reader is wrapped in a WaveProvider that WaveFileWriter pulls samples from until
 * the reader is exhausted. Readers are registered for events before writing and are unregistered
 * and disposed in a finally block, and the outer finally raises one of the error, cancelled or
 * completed notifications.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Plot.DataExport.WaveExport;
using NAudio.Wave;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class WaveExportBackgroundWorker : BaseExportBackgroundWorker
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveExportBackgroundWorker));

        private readonly IReadOnlyList<WaveformExportDataInfo> m_waveformExportDataInfos;
        private readonly WavExportConfiguration m_exportConfiguration;
        private readonly string m_destinationFolder;

        public override string ExportType => Resources.Wave_ExportType;

        public override string Name { get; } = nameof(WaveExportBackgroundWorker);

        public WaveExportBackgroundWorker(IDataHandlingDataProvider dataProvider, IEnumerable<ExportDataInfo> exportDataInfos, WavExportConfiguration exportConfiguration, string destinationFolder)
            : base(dataProvider)
        {
            m_exportConfiguration = exportConfiguration;
            m_destinationFolder = destinationFolder;

            // Only WaveformExportDataInfo entries are kept and any other kind is dropped. A list
            // without waveforms therefore writes no files and still reports completion.
            m_waveformExportDataInfos = exportDataInfos.OfType<WaveformExportDataInfo>().ToArray();
        }

        protected override void DoWork()
        {
            Exception error = null;
            try
            {
                DoWorkInitialization();

                // get all timeranges relevant information
                IEnumerable<TimeRange> timeranges = m_exportConfiguration.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);

                var dataReaders = GetDataReaders(DataProvider, timeranges, m_waveformExportDataInfos);

                // Seeds a progress entry of 0 for each reader, keyed by the reader itself.
                dataReaders.ForEach(r => ReadersProgressPercentage.Add(r.Item2, 0));

                try
                {
                    dataReaders.Select(r => r.Item2).ForEach(RegisterDataReaderEvents);

                    foreach (var rawReaderFromExportDataInfo in dataReaders)
                    {
                        // Cancellation is checked only between files. A file that CreateWaveFile
                        // is already writing runs until its reader is exhausted.
                        if (CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }

                        // The sampling rate sets the wave format. The min and max full display
                        // values form the range that WaveProvider maps linearly onto [-1, 1].
                        WaveProvider waveFormat = new WaveProvider(rawReaderFromExportDataInfo.Item1.SamplingSettings.Rate, rawReaderFromExportDataInfo.Item2, rawReaderFromExportDataInfo.Item1.MinFullDisplayValue, rawReaderFromExportDataInfo.Item1.MaxFullDisplayValue);

                        string fileName = GetFileName(m_destinationFolder, rawReaderFromExportDataInfo.Item1.NameWithPath);

                        NotifyProgressChanged(string.Format(Resources.Wave_ExportProgress, rawReaderFromExportDataInfo.Item1.Name, fileName), false);
                        // CreateWaveFile keeps calling the provider's Read until it returns zero,
                        // which happens once the reader has no more items.
                        WaveFileWriter.CreateWaveFile(fileName, waveFormat);

                        // Delete empty wav files
                        if (waveFormat.ProvidedItems == 0 && File.Exists(fileName))
                        {
                            // When the reader yielded no samples, CreateWaveFile has still written
                            // a file holding only a header, so that file is removed here.
                            File.Delete(fileName);
                        }
                    }
                }
                finally
                {
                    // This block runs even when the loop returns early on cancellation or throws,
                    // so readers opened by GetDataReaders are always released.
                    dataReaders.Select(r => r.Item2).ForEach(UnregisterDataReaderEvents);

                    dataReaders.Select(r => r.Item2).ForEach(r =>
                    {
                        try
                        {
                            // Each disposal is guarded on its own, so one failing reader only gets
                            // logged and doesn't stop the rest from being disposed.
                            r.Dispose();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "WaveExportBackgroundWorker.DoWork - Failed disposing reader");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                error = ex;
            }
            finally
            {
                // IsBusy is cleared before the completion notification is raised. Error takes
                // priority over cancellation, and cancellation takes priority over completion.
                IsBusy = false;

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
        /// Example: "Plant/Sensor" becomes "Plant/Sensor.wav", which is passed through
        /// SanitizeFileName before being combined with the folder.
        /// </summary>
        private static string GetFileName(string destinationFolder, string nameWithPath)
        {
            var fileName = nameWithPath + ".wav";

            fileName = PathEx.SanitizeFileName(fileName);

            return Path.Combine(destinationFolder, fileName);
        }

        private static IEnumerable<Tuple<WaveformExportDataInfo, ILantariaDataReaderWithProgress>> GetDataReaders(IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges,
            IEnumerable<WaveformExportDataInfo> waveformExportDataInfos)
        {
            // Invalid ranges are filtered out and a null list counts as empty.
            var validTimeRanges = timeRanges?.Where(r => r.IsValid) ?? Enumerable.Empty<TimeRange>();

            List<Tuple<WaveformExportDataInfo, ILantariaDataReaderWithProgress>> dataReaders = new List<Tuple<WaveformExportDataInfo, ILantariaDataReaderWithProgress>>(waveformExportDataInfos.Count());

            foreach (var waveformExportDataInfo in waveformExportDataInfos)
            {
                try
                {
                    DataFilter filter = new DataFilter();
                    filter.EntityIdentifiers.Add(waveformExportDataInfo.DataEntityIdentifier);
                    // With no valid range, no time constraint is added, and the filter limits only
                    // by entity.
                    if (validTimeRanges.Any())
                    {
                        filter.Constraints.Add(new AbsoluteTimeConstraint(validTimeRanges));
                    }

                    // The reader is cast to ILantariaDataReaderWithProgress. If opening or casting
                    // fails, the error is logged and that waveform is skipped, so the returned
                    // list can be shorter than the input.
                    dataReaders.Add(new Tuple<WaveformExportDataInfo, ILantariaDataReaderWithProgress>(waveformExportDataInfo, (ILantariaDataReaderWithProgress)dataProvider.HistoricalDataProvider.GetReader(filter, false)));
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to load data reader");
                }
            }

            return dataReaders;
        }
    }
}
