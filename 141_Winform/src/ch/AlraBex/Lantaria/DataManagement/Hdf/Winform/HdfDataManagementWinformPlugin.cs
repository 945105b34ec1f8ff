/*
 * Bundles the HDF repository's copy, purge and statistics support for the Windows Forms
 * data-management host into one shared plugin. Each capability is a static plugin object built
 * from HDF descriptor singletons: a copy source, a copy destination, a purge source and a
 * statistics source. The properties return those same objects on every call, and the repository
 * type ties the bundle to HDF.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    internal sealed class HdfDataManagementWinformPlugin : IDataManagementWinformPlugin
    {
        /// <summary>
        /// Registers HDF both as a source and as a destination for copy jobs, each through its
        /// singleton descriptor.
        /// </summary>
        private static readonly CopyWinformPlugin m_copy = new CopyWinformPlugin(
            new IGuiDataRepositoryCopySourceTypeDescriptor[]
            {
                HdfDataRepositoryCopySourceTypeDescriptor.Instance
            },
            new IGuiDataRepositoryCopyDestinationTypeDescriptor[]
            {
                GuiHdfRepositoryCopyDestinationTypeDescriptor.Instance
            });

        private static readonly PurgeWinformPlugin m_purge = new PurgeWinformPlugin(
            new IGuiDataRepositoryPurgeSourceTypeDescriptor[]
            {
                HdfDataRepositoryPurgeSourceTypeDescriptor.Instance
            });

        private static readonly StatisticsWinformPlugin m_statistics = new StatisticsWinformPlugin(
            new IGuiDataRepositoryStatisticsSourceTypeDescriptor[]
            {
                DataManagementHdfControllerUiDescriptor.Instance
            });

        public static HdfDataManagementWinformPlugin Instance { get; } = new HdfDataManagementWinformPlugin();

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        public CopyWinformPlugin Copy => m_copy;

        public PurgeWinformPlugin Purge => m_purge;

        public StatisticsWinformPlugin Statistics => m_statistics;

        private HdfDataManagementWinformPlugin()
        {
        }
    }
}
