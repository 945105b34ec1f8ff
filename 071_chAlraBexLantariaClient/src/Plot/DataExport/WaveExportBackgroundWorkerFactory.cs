/*
 * Builds a WaveExportBackgroundWorker for waveform point data, but only when the view export type
 * is Data and the active data export type is Wave; it reports a fixed priority of 10.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    class WaveExportBackgroundWorkerFactory : IExportBackgroundWorkerFactory
    {
        public int Priority
        {
            get { return 10; }
        }

        /// <summary>
        /// All three conditions must hold, so any other data entity or export type makes this
        /// factory decline.
        /// </summary>
        public bool IsApplicable(ViewExportConfiguration exportConfiguration, IDataEntity dataEntity)
        {
            return dataEntity is IWaveformPointDataEntity &&
                   (exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Data || exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Data) &&
                    exportConfiguration.ActiveDataExportType == ExportType.Wave;
        }

        /// <summary>
        /// Only the WAV part of the export configuration is passed on, along with the folder.
        /// </summary>
        public IDataExportBackgroundWorker CreateBackgroundWorker(IDataHandlingDataProvider dataProvider, IReadOnlyList<ExportDataInfo> exportDataInfos, ViewExportConfiguration exportConfiguration, string folder)
        {
            return new WaveExportBackgroundWorker(dataProvider, exportDataInfos, exportConfiguration.WavExportConfiguration, folder);
        }
    }
}
