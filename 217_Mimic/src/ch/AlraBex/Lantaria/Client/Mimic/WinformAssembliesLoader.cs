using ch.AlraBex.Lantaria.Client.Plot;
using System.IO;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    /// <summary>
    /// The winform assemblies loader is used to load the winform assemblies at runtime.
    /// </summary>
    public static class WinformAssembliesLoader
    {
        /// <summary>
        /// Loads the winform assemblies.
        /// </summary>
        public static void Load()
        {
            // Searches only the top directory, not subfolders. Each loader found registers its
            // plot factories, and nothing is registered if none match.
            var plotWinformLoaders = ComponentLoader.LoadComponents<IClientPlotWinformLoader>(StringTable.Get(15862), SearchOption.TopDirectoryOnly);
            foreach (IClientPlotWinformLoader plotWinformLoader in plotWinformLoaders) {
                plotWinformLoader.RegisterPlotFactories();
            }
        }
    }
}
