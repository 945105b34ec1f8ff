/*
 * Statistics entry point of the data management service. It creates statistics background workers
 * and resolves a statistics reader by matching a repository's type against the registered plugins.
 * It also lists the repository identifiers of plugins that offer statistics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class StatisticsOperations : IStatisticsOperations
    {
        public string DataManagementOperationName => Properties.Resources.Summary_Name;

        private readonly IEnumerable<IDataManagementPlugin> _plugins;
        private readonly ILantariaDataManagementService _dataManagementService;

        internal StatisticsOperations(ILantariaDataManagementService dataManagementService, IEnumerable<IDataManagementPlugin> plugins)
        {
            _plugins = plugins;
            _dataManagementService = dataManagementService;
        }

        public IBackgroundWorker CreateDataRepositoryStatisticsBackgroundWorker(StatisticsDataManagementJobOptions statisticsOptions)
        {
            if (statisticsOptions == null)
            {
                throw new ArgumentNullException(nameof(statisticsOptions));
            }

            return new DataRepositoryStatisticsBackgroundWorker(_dataManagementService, statisticsOptions);
        }

        public IDataRepositoryStatisticsReader GetDataRepositoryStatisticsExecutor(IDataRepository repository, StatisticsDataManagementJobOptions statisticsOptions)
        {
            if (repository == null)
            {
                throw new ArgumentNullException(nameof(repository));
            }

            if (statisticsOptions == null)
            {
                throw new ArgumentNullException(nameof(statisticsOptions));
            }

            // Picks plugins whose repository type equals the repository's type and takes their
            // statistics reader factory. This yields null when no plugin matches or the matching
            // plugin has no Statistics or no factory. SingleOrDefault throws
            // InvalidOperationException if more than one plugin matches the type.
            return _plugins.Where(p => p.DataRepositoryType.Equals(repository.Identifier.Type))
                .Select(p => p.Statistics?.DataRepositoryStatisticsReaderFactory)
                .SingleOrDefault()?.CreateDataRepositoryStatisticsReader(repository, statisticsOptions);
        }

        public IEnumerable<IDataRepositoryIdentifier> GetQueryableStatisticsDataRepositoryIdentifiers()
        {
            // Only plugins with a statistics reader factory contribute; their identifier lists are
            // flattened into one sequence.
            return _plugins.Where(p => p.Statistics?.DataRepositoryStatisticsReaderFactory != null).SelectMany(p => p.DataRepositoryIdentifierProvider.GetDataRepositoryIdentifiers());
        }
    }
}
