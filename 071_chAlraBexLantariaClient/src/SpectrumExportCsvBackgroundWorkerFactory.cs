/*
 * Decides when spectrum data goes to CSV and builds the worker for it. IsApplicable accepts only
 * spectrum data entities whose view is exported as data or as an image, with CSV as the active
 * export type and export-all-data switched on in the CSV settings. CreateBackgroundWorker places
 * the file in the given folder and hands the worker the CSV settings and the shared header
 * builders from ExportHelper.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.DataExport;
using ch.AlraBex.Lantaria.Client.Plot.DataExport.CSV;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria;

internal class SpectrumExportCsvBackgroundWorkerFactory : IExportBackgroundWorkerFactory
{
    /// <summary>
    /// This factory never fills the {0} placeholder, so the path passed to the worker still
    /// contains it.
    /// </summary>
    private const string FILE_NAME = "SpectrumData_{0}.csv";

    public int Priority
    {

        get { return (10); }
    }

    public bool IsApplicable(ViewExportConfiguration exportConfiguration, IDataEntity dataEntity)
    {
        var result = dataEntity is ISpectrumDataEntity;

        if (result)
        {
            var type = exportConfiguration.ViewConfiguration.ViewExportType;
            result = type == ViewExportType.Data || type == ViewExportType.Image;
        }

        // The entity test runs first; the configuration flags matter only for spectrum entities,
        // and all three conditions must hold.
        return result
            && exportConfiguration.ActiveDataExportType == ExportType.Csv
            && exportConfiguration.CsvExportConfiguration.ExportAllData;
    }

    public IDataExportBackgroundWorker CreateBackgroundWorker(IDataHandlingDataProvider dataProvider, IReadOnlyList<ExportDataInfo> exportDataInfos, ViewExportConfiguration exportConfiguration, string folder)
    {
        // The prefix is joined with no separator, e.g. prefix "Run1_" gives
        // "Run1_SpectrumData_{0}.csv", while a null or empty prefix leaves the bare name.
        var filename = !string.IsNullOrEmpty(exportConfiguration.ViewConfiguration.FilenamePrefix)
            ? exportConfiguration.ViewConfiguration.FilenamePrefix + FILE_NAME
            : FILE_NAME;

        var filePath = Path.Combine(folder, filename);

        return new SpectrumExportCsvBackgroundWorker(dataProvider, exportDataInfos, exportConfiguration.CsvExportConfiguration, filePath,
            ExportHelper.GetTimeColumnHeader, ExportHelper.GetFloatColumnHeader);
    }
}
