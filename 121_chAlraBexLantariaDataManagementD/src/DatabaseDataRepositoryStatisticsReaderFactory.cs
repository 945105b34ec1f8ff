#region Using Directives

using System;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Database.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    using Resources = ch.AlraBex.Lantaria.DataManagement.Database.Properties.Resources;

    /// <summary>
    /// Singleton factory that builds statistics readers for database repositories only.
    /// </summary>
    internal sealed class DatabaseDataRepositoryStatisticsReaderFactory : IDataRepositoryStatisticsReaderFactory
    {
        /// <summary>
        /// Static instance of <see cref="DatabaseDataRepositoryStatisticsReaderFactory"/> that is exposed publicly.
        /// </summary>
        public static DatabaseDataRepositoryStatisticsReaderFactory Instance { get; } = new DatabaseDataRepositoryStatisticsReaderFactory();

        private DatabaseDataRepositoryStatisticsReaderFactory()
        {
        }

        /// <summary>
        /// Creates an instance of an <see cref="IDataRepositoryStatisticsReader"/> corresponding to the type <see cref="IDataRepository"/> passed in as a parameter.
        /// </summary>
        /// <param name="dataRepository">
        /// The <see cref="IDataRepository"/> for which the <see cref="IDataRepositoryStatisticsReader"/> should be created.
        /// </param>
        /// <param name="statisticsOptions">
        /// Options specifying the filter to be used when querying the data repository.
        /// </param>
        /// <returns>
        /// An instance of a <see cref="IDataRepositoryStatisticsReader"/>.
        /// </returns>
        public IDataRepositoryStatisticsReader CreateDataRepositoryStatisticsReader(IDataRepository dataRepository, StatisticsDataManagementJobOptions statisticsOptions)
        {
            if (dataRepository == null)
                throw new ArgumentNullException(nameof(dataRepository));

            if (statisticsOptions == null)
                throw new ArgumentNullException(nameof(statisticsOptions));

            // The cast result is used only after the type check below has passed.
            var databaseDataRepository = dataRepository as DatabaseDataRepository;
            if (!(dataRepository is DatabaseDataRepository))
            {
                // Other repository types are rejected, with their type named in the message.
                throw new NotSupportedException(string.Format(Resources.CreateDataRepositoryStatisticsReader_NotSupportedType, dataRepository.Identifier.Type));
            }

            return new DatabaseDataRepositoryStatisticsReader(databaseDataRepository, statisticsOptions);
        }
    }
}
