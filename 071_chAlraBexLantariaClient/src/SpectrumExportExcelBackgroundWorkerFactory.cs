/*
 * Excel counterpart of the spectrum CSV factory. It applies under the same entity and view-type
 * conditions, but it requires Excel as the active export type and the Excel configuration's
 * export-all-data flag. The worker it creates receives only the Excel settings and the path, with
 * no header builder functions.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.DataExport;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Collections.Generic;
using System.IO;

internal class SpectrumExportExcelBackgroundWorkerFactory : IExportBackgroundWorkerFactory
{
    private const string FILE_NAME = "SpectrumData_{0}.xlsx";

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

        return result
            && exportConfiguration.ActiveDataExportType == ExportType.Excel
            && exportConfiguration.ExcelExportConfiguration.ExportAllData;
    }

    public IDataExportBackgroundWorker CreateBackgroundWorker(IDataHandlingDataProvider dataProvider, IReadOnlyList<ExportDataInfo> exportDataInfos, ViewExportConfiguration exportConfiguration, string folder)
    {
        // The prefix is joined the same way as in the CSV factory, e.g. "Run1_" yields
        // "Run1_SpectrumData_{0}.xlsx", and the {0} placeholder is left in the path for the
        // worker.
        var filename = !string.IsNullOrEmpty(exportConfiguration.ViewConfiguration.FilenamePrefix)
            ? exportConfiguration.ViewConfiguration.FilenamePrefix + FILE_NAME
            : FILE_NAME;

        var filePath = Path.Combine(folder, filename);

        return new SpectrumExportExcelBackgroundWorker(dataProvider, exportDataInfos, exportConfiguration.ExcelExportConfiguration, filePath);
    }
}
