using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines an interface for exporting plot contents.
    /// </summary>
    public interface IPlotExporter
    {
        /// <summary>
        /// Indicates whether exporting all data from storage is supported.
        /// </summary>
        bool ExportAllDataSupported { get; }

        /// <summary>
        /// Indicates whether the export has to be performed using a <see cref="BackgroundWorker"/> (long-running task).
        /// </summary>
        /// <param name="exportConfiguration"><see cref="IExportConfiguration"/></param>
        /// <returns>True, if the export should be performed using a <see cref="BackgroundWorker"/>, otherwise false.</returns>
        bool IsExportUsingBackgroundWorker(IExportConfiguration exportConfiguration);

        /// <summary>
        /// Performs the export of the plot contents to a file.
        /// </summary>
        /// <param name="dataProvider"><see cref="IDataHandlingDataProvider"/></param>
        /// <param name="timeRanges">Time ranges used to filter data that will be exported.</param>
        /// <param name="plotSeriesControl"><see cref="ISeriesControlUI"/>.</param>
        /// <param name="exportConfiguration"><see cref="IExportConfiguration"/>.</param>
        /// <param name="savefilePath">Path to the file that will be saved.</param>
        /// <returns>
        /// An <see cref="IBackgroundWorker"/> handling the export progress in case export is performed using a <see cref="BackgroundWorker"/>.
        /// Otherwise returns null.
        /// </returns>
        /// <remarks>If <paramref name="timeRanges"/> is either null or empty, then all data is exported.</remarks>
        IBackgroundWorker Export(IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges,
            ISeriesControlUI plotSeriesControl, IExportConfiguration exportConfiguration, string savefilePath);

        /// <summary>
        /// Performs the export of the plot contents to the clipboard.
        /// </summary>
        /// <param name="plotSeriesControl"><see cref="ISeriesControlUI"/>.</param>
        /// <param name="exportConfiguration"><see cref="IExportConfiguration"/>.</param>
        void ExportToClipboard(ISeriesControlUI plotSeriesControl, IExportConfiguration exportConfiguration);
    }
}
