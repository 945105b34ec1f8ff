using System.IO;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    public static class AssembliesLoader
    {
        /// <summary>
        /// Loads and initializes data interface components, then data repository components, each
        /// from the bin folder's top level only, and sets up local resources last.
        /// </summary>
        public static void Load()
        {
            foreach (var dataInterfaceComponentLoader in ComponentLoader.LoadComponents<IDataInterfaceComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_INTERFACES, SearchOption.TopDirectoryOnly))
            {
                dataInterfaceComponentLoader.Initialize();
            }
            foreach(var dataRepositoryComponentLoader in ComponentLoader.LoadComponents<IDataRepositoryComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_REPOSITORIES, SearchOption.TopDirectoryOnly))
            {
                dataRepositoryComponentLoader.Initialize();
            }

            LocalResourceHelper.Initialize();
        }
    }
}
