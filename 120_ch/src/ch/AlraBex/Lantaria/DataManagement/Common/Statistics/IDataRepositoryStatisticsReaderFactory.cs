/*
 * Creates a statistics reader for a repository from statistics job options.
 */
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Statistics
{
   public interface IDataRepositoryStatisticsReaderFactory
   {
      IDataRepositoryStatisticsReader CreateDataRepositoryStatisticsReader( IDataRepository dataRepository, StatisticsDataManagementJobOptions statisticsOptions );
   }
}
