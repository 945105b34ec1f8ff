/*
 * Defines a named, disposable background worker for data export, and the factory that builds one
 * from a data provider, export entries, a configuration and a target folder.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Client.DataHandling;
    using ch.AlraBex.Lantaria.Client.DataHandling.Export;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Threading;

    public interface IDataExportBackgroundWorker : IBackgroundWorker, IDisposable
    {
        string Name { get; }
    }

    public interface IExportBackgroundWorkerFactory
    {
        /// <summary>
        /// Only a plain integer; the caller that ranks the factories decides the order.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// The check uses only the configuration and the data entity, so a caller can test a
        /// factory before building anything.
        /// </summary>
        bool IsApplicable(ViewExportConfiguration exportConfiguration, IDataEntity dataEntity);

        IDataExportBackgroundWorker CreateBackgroundWorker(
            IDataHandlingDataProvider dataProvider,
            IReadOnlyList<ExportDataInfo> exportDataInfos,
            ViewExportConfiguration exportConfiguration,
            string folder);
    }
}
