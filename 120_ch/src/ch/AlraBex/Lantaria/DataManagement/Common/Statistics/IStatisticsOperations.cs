/*
 * Contract for the statistics operation: it lists the repositories whose statistics can be
 * queried, creates a background worker for a statistics job, and creates the reader for one
 * repository.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Statistics
{
   public interface IStatisticsOperations
   {
      string DataManagementOperationName { get; }

      IBackgroundWorker CreateDataRepositoryStatisticsBackgroundWorker( StatisticsDataManagementJobOptions statisticsOptions );

      IDataRepositoryStatisticsReader GetDataRepositoryStatisticsExecutor( IDataRepository repository, StatisticsDataManagementJobOptions statisticsOptions );

      IEnumerable<IDataRepositoryIdentifier> GetQueryableStatisticsDataRepositoryIdentifiers( );
   }
}
