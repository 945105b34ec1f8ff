/*
 * Acts as the single plug-in for HDF data repositories and exposes their repository type,
 * identifier provider and the copy, purge, backup and statistics plug-ins. Each plug-in is built
 * once in a static field, so every caller that goes through Instance shares the same objects.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

namespace ch.AlraBex.Lantaria.DataManagement
{
    sealed class LantariaDataManagementPlugin : IDataManagementPlugin
    {
        private LantariaDataManagementPlugin()
        {
        }

        public static LantariaDataManagementPlugin Instance { get; } = new LantariaDataManagementPlugin();

        /// <summary>
        /// Copy pairs the Hd exporter factory for the source side with the HDF importer factory for
        /// the destination side.
        /// </summary>
        private static readonly CopyPlugin m_copy 
            = new CopyPlugin(HdDataRepositoryExporterFactory.Instance, HdfDataRepositoryImporterFactory.Instance);
        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;
        public IDataRepositoryIdentifierProvider DataRepositoryIdentifierProvider => HdfDataRepositoryIdentifierProvider.Instance;
        public CopyPlugin Copy => m_copy;

        private static readonly PurgePlugin m_purge = new PurgePlugin(HdfDataRepositoryPurgerFactory.Instance);
        public PurgePlugin Purge => m_purge;

        private static readonly BackupPlugin m_backup = new BackupPlugin(HdfDataRepositoryBackupFactory.Instance);
        public BackupPlugin Backup => m_backup;

        /// <summary>
        /// Statistics come from the Hd reader factory rather than an HDF-specific one.
        /// </summary>
        private static readonly StatisticsPlugin m_statistics = new StatisticsPlugin(HdDataRepositoryStatisticsReaderFactory.Instance);
        public StatisticsPlugin Statistics => m_statistics;
    }
}
