/*
 * Factory the host uses to obtain the HDF plugin, named after the HDF repository type;
 * CreatePlugin returns the one shared plugin instance rather than building a new one on each call.
 */
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Winform;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    public sealed class HdfDataManagementWinformPluginFactory : IDataManagementWinformPluginFactory
    {
        /// <inheritdoc />
        public string FactoryName => HdfDataRepositoryIdentifier.DataRepositoryType.Name;

        /// <inheritdoc />
        public IDataManagementWinformPlugin CreatePlugin()
        {
            return HdfDataManagementWinformPlugin.Instance;
        }
    }
}
