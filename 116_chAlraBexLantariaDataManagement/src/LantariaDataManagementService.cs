/*
 * Central data management service that exposes copy, purge, backup and statistics operations,
 * which share one plugin list. The constructor creates the operation objects first, then registers
 * the CSV copy format, then loads plugin factories from component DLLs and adds one plugin per
 * factory.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class LantariaDataManagementService : ILantariaDataManagementService
    {
        /// <summary>
        /// StatisticsOperations keeps a reference to this same list, so plugins added later in the
        /// constructor are visible to it.
        /// </summary>
        private readonly List<IDataManagementPlugin> _plugins = new List<IDataManagementPlugin>();

        public ICopyOperations CopyOperations { get; }
        public IPurgeOperations PurgeOperations { get; }

        public IBackupOperations BackupOperations { get; }
        
        public IStatisticsOperations StatisticsOperations { get; }

        public LantariaDataManagementService()
        {
            CopyOperations = new CopyOperations(this, _plugins);
            PurgeOperations = new PurgeOperations(this, _plugins);
            BackupOperations = new BackupOperations(this, _plugins);
            StatisticsOperations = new StatisticsOperations(this, _plugins);

            RegisterFormats();

            // Register Plugins
            foreach (IDataManagementPluginFactory pluginFactory in ComponentLoader.LoadComponents<IDataManagementPluginFactory>(LantariaEnvironment.DLL_FILTER_DATA_MANAGEMENT, searchOption:System.IO.SearchOption.AllDirectories))
            {
                _plugins.Add(pluginFactory.CreatePlugin());
            }
        }

        private void RegisterFormats()
        {
            // Maps the CSV copy format to a factory that builds a generic copy job worker for CSV
            // packages from the arguments the format manager supplies.
            CopyFormatManager.BackgroundWorkerFactory.Register(CopyFormat.CsvCopyFormat,
                (format, dataManagement, dataCopyOptions, executionOccurence, totalNumberOfExecutionOccurence, 
                    sourceDataRepository, fileRollManager, headerLines) =>
                {
                    return new DataRepositoryDataManagementCopyJobWorker<CsvTransferablePackage>(dataManagement, dataCopyOptions, executionOccurence, totalNumberOfExecutionOccurence, sourceDataRepository, fileRollManager, headerLines);
                });
        }
    }
}
