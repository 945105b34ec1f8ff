/*
 * Loads component loaders for data interfaces, data repositories and client plots from DLLs
 * matched by filters, then runs their setup in a fixed order: every data interface initializes
 * before any repository, plot loaders register afterwards, and local resources initialize last.
 */
using System.IO;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public static class AssembliesLoader
    {
        public static void Load()
        {
            // Both loader sets are loaded before any Initialize call; each search covers only the
            // top directory, not subfolders.
            var dataInterfaceLoaders = ComponentLoader.LoadComponents<IDataInterfaceComponentLoader>(
                LantariaEnvironment.DLL_FILTER_DATA_INTERFACES, SearchOption.TopDirectoryOnly);

            var dataRepositoryLoaders = ComponentLoader.LoadComponents<IDataRepositoryComponentLoader>(
                LantariaEnvironment.DLL_FILTER_DATA_REPOSITORIES, SearchOption.TopDirectoryOnly);

            // Initialize data interfaces
            foreach (var itf in dataInterfaceLoaders)
            {
                itf.Initialize();
            }

            // Initialize repositories
            foreach (var repo in dataRepositoryLoaders)
            {
                repo.Initialize();
            }

            // Update available plot types
            var clientPlotLoaders = ComponentLoader.LoadComponents<IClientPlotLoader>(
                    LantariaEnvironment.DLL_FILTER_PLOTS, SearchOption.TopDirectoryOnly);
            foreach (var loader in clientPlotLoaders)
            {
                // Each plot loader registers its factories before its additional plot type.
                loader.RegisterFactories();
                loader.RegisterAdditionalPlotType();
            }

            LocalResourceHelper.Initialize();
        }
    }
}
