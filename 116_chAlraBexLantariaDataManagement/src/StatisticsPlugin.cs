/*
 * Holds the statistics reader factory for a plugin; StatisticsOperations treats a plugin as
 * statistics-capable only when this factory is not null.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class StatisticsPlugin
    {
        public IDataRepositoryStatisticsReaderFactory DataRepositoryStatisticsReaderFactory { get; }

        public StatisticsPlugin(IDataRepositoryStatisticsReaderFactory dataRepositoryStatisticReaderFactory)
        {
            DataRepositoryStatisticsReaderFactory = dataRepositoryStatisticReaderFactory;
        }
    }
}
