using System.IO;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public static class AssembliesLoader
    {
        public static void Load()
        {
            foreach (var dataInterfaceComponentLoader in ComponentLoader.LoadComponents<IDataInterfaceComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_INTERFACES, SearchOption.TopDirectoryOnly))
            {
                dataInterfaceComponentLoader.Initialize();
            }
            foreach (var dataRepositoryComponentLoader in ComponentLoader.LoadComponents<IDataRepositoryComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_REPOSITORIES, SearchOption.TopDirectoryOnly))
            {
                dataRepositoryComponentLoader.Initialize();
            }
            foreach (var scopeCoreComponentLoader in ComponentLoader.LoadComponents<IScopeCoreComponentLoader>(LantariaEnvironment.DLL_FILTER_SCOPE, SearchOption.TopDirectoryOnly))
            {
                scopeCoreComponentLoader.Initialize();
            }

            LocalResourceHelper.Initialize();
        }
    }
}
