/*
 * Registers the Hdf repository factory with the provider, then registers the start-file access
 * policy.
 */
using ch.AlraBex.Lantaria.DataRepository.Helper;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    public class HdfDataRepositoryComponentLoader : IDataRepositoryComponentLoader
    {
        public void Initialize()
        {
            DataRepositoryProvider.RegisterDataRepositoryFactory(HdfDataRepositoryFactory.Instance);
            HdfDataRepositoryAccessPolicy.Register();
        }
    }
}
