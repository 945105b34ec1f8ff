/*
 * Bundles the HDA repository's data-management services into one shared instance. Copy pairs the
 * generic Hd exporter factory with the HDA importer factory, statistics reuses the Hd statistics
 * reader factory, and repository discovery goes through the HDA identifier provider.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.DataManagement.Hda
{
    internal  sealed class HdaDataManagementPlugin : IDataManagementPlugin
    {
        private static readonly CopyPlugin m_copy = new CopyPlugin(Hd.HdDataRepositoryExporterFactory.Instance, HdaDataRepositoryImporterFactory.Instance);
        private static readonly StatisticsPlugin m_statistics = new StatisticsPlugin(Hd.HdDataRepositoryStatisticsReaderFactory.Instance);
        private static readonly HdaDataRepositoryIdentifierProvider m_identifierProvider = HdaDataRepositoryIdentifierProvider.Instance;

        public static HdaDataManagementPlugin Instance { get; } = new HdaDataManagementPlugin();

        public DataRepositoryType DataRepositoryType => HdaDataRepositoryIdentifier.DataRepositoryType;
        public IDataRepositoryIdentifierProvider DataRepositoryIdentifierProvider => m_identifierProvider;
        public CopyPlugin Copy => m_copy;
        /// <summary>
        /// Callers get null for both Purge and Backup, so code asking this plugin for either must
        /// check for null.
        /// </summary>
        public PurgePlugin Purge => null;
        public StatisticsPlugin Statistics => m_statistics;
        public BackupPlugin Backup => null;

        /// <summary>
        /// Private, so Instance stays the only object. The copy, statistics and identifier objects
        /// are static and shared through it.
        /// </summary>
        private HdaDataManagementPlugin() {
        }
    }
}
