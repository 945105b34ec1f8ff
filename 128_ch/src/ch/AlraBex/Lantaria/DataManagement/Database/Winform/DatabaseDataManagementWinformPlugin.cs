/*
 * Groups the database repository's Winform plugins behind one shared instance. Copy and statistics
 * plugins are built in static fields, each around the single database source descriptor, and the
 * properties return them. Purge returns null for this repository type.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Winform
{
    internal sealed class DatabaseDataManagementWinformPlugin : IDataManagementWinformPlugin
    {
        /// <summary>
        /// Building these fields reads the descriptors' Instance properties, so the descriptors are
        /// created at that point, and each one looks up the data management service then.
        /// </summary>
        private static readonly CopyWinformPlugin m_copy = new CopyWinformPlugin(new IGuiDataRepositoryCopySourceTypeDescriptor[] { DatabaseCopySourceTypeDescriptor.Instance }, null);
        private static readonly StatisticsWinformPlugin m_statistics = new StatisticsWinformPlugin(new[] { DatabaseStatisticsSourceTypeDescriptor.Instance });

        private DatabaseDataManagementWinformPlugin()
        {

        }

        public static DatabaseDataManagementWinformPlugin Instance { get; } = new DatabaseDataManagementWinformPlugin();

        public DataRepositoryType DataRepositoryType => DatabaseDataRepositoryIdentifier.DataRepositoryType;

        public CopyWinformPlugin Copy => m_copy;

        public PurgeWinformPlugin Purge => null;

        public StatisticsWinformPlugin Statistics => m_statistics;
    }
}
