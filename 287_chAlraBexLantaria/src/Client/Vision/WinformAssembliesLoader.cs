using System.IO;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public static class WinformAssembliesLoader
    {
        public static void Load()
        {
            var plotWinformLoaders = ComponentLoader.LoadComponents<IClientPlotWinformLoader>(LantariaEnvironment.DLL_FILTER_PLOTS_WINFORM, SearchOption.TopDirectoryOnly);
            foreach (IClientPlotWinformLoader plotWinformLoader in plotWinformLoaders)
            {
                plotWinformLoader.RegisterPlotFactories();
            }

            var postProcessingWinformLoaders = ComponentLoader.LoadComponents<IClientPostProcessingWinformLoader>(LantariaEnvironment.DLL_FILTER_VISION_WINFORM, SearchOption.TopDirectoryOnly);
            foreach (IClientPostProcessingWinformLoader postProcessingWinformLoader in postProcessingWinformLoaders)
            {
                postProcessingWinformLoader.Register();
            }
        }
    }
}
