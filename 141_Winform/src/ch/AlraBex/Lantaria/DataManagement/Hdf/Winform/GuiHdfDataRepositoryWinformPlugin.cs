/*
 * Registers the HDF repository type with the WinForms data management features by bundling its
 * copy, purge and statistics descriptors into one plugin object. The three feature plugins are
 * built once in static fields from the descriptor singletons, and the properties below return
 * those same objects on every call. Copy takes both a source and a destination descriptor, while
 * purge and statistics take only a source.
 */
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using DataRepositoryType = ch.AlraBex.Lantaria.DataRepository.DataRepositoryType;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    internal sealed class GuiHdfDataRepositoryWinformPlugin : IDataManagementWinformPlugin
    {
        /// <summary>
        /// Static initializers run in textual order, so these three fields are set before Instance
        /// below is created.
        /// </summary>
        private static readonly CopyWinformPlugin m_copy =
            new CopyWinformPlugin(
                new[] {GuiHdfDataRepositoryCopySourceTypeDescriptor.Instance},
                new[] {GuiHdfRepositoryCopyDestinationTypeDescriptor.Instance});

        private static readonly PurgeWinformPlugin m_purge =
            new PurgeWinformPlugin(new[] {GuiHdfDataRepositoryPurgeSourceTypeDescriptor.Instance});

        private static readonly StatisticsWinformPlugin m_statistics =
            new StatisticsWinformPlugin(
                new[] {GuiHdfDataRepositoryStatisticsSourceTypeDescriptor.Instance});

        public static GuiHdfDataRepositoryWinformPlugin Instance { get; } = new GuiHdfDataRepositoryWinformPlugin();

        private GuiHdfDataRepositoryWinformPlugin()
        {
        }

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        public CopyWinformPlugin Copy => m_copy;

        public PurgeWinformPlugin Purge => m_purge;

        public StatisticsWinformPlugin Statistics => m_statistics;
    }
}
