/*
 * Exposes the database repository type to data management through one shared instance. It offers a
 * copy plugin built on the database exporter factory, a statistics plugin built on the database
 * statistics reader factory, and the identifier provider. Purge and Backup return null.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Database.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    internal sealed class DatabaseDataManagementPlugin : IDataManagementPlugin
    {
        public DataRepositoryType DataRepositoryType
        {
            get { return DatabaseDataRepositoryIdentifier.DataRepositoryType; }
        }

        public IDataRepositoryIdentifierProvider DataRepositoryIdentifierProvider
        {
            get { return m_identifierProvider; }
        }

        public CopyPlugin Copy
        {
            get { return m_copy; }
        }

        /// <summary>
        /// Returns null, as Backup does, so this type offers no purge plugin.
        /// </summary>
        public PurgePlugin Purge
        {
            get { return null; }
        }

        public StatisticsPlugin Statistics
        {
            get { return m_statistics; }
        }

        public BackupPlugin Backup
        {
            get { return null; }
        }


        /// <summary>
        /// Static instance of <see cref="DatabaseDataManagementPlugin"/> that is exposed publicly.
        /// </summary>
        public static DatabaseDataManagementPlugin Instance { get; } = new DatabaseDataManagementPlugin();




        #region Private Fields

        /// <summary>
        /// Static plugins shared by every caller. The copy plugin gets the database exporter
        /// factory and null as its second argument.
        /// </summary>
        private static readonly CopyPlugin m_copy = new CopyPlugin(DatabaseDataRepositoryExporterFactory.Instance, null);

        private static readonly StatisticsPlugin m_statistics = new StatisticsPlugin(DatabaseDataRepositoryStatisticsReaderFactory.Instance);

        private static readonly DatabaseDataRepositoryIdentifierProvider m_identifierProvider = DatabaseDataRepositoryIdentifierProvider.Instance;

        #endregion

        #region ctor

        /// <summary>
        /// Explicit static constructor to tell C# compiler
        /// not to mark type as beforefieldinit.
        /// </summary>
        static DatabaseDataManagementPlugin()
        {
        }


        /// <summary>
        /// Private so that Instance stays the only object of this type.
        /// </summary>
        private DatabaseDataManagementPlugin()
        {
        }



        #endregion
    }
}
