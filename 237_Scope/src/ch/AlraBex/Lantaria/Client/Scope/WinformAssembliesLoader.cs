/*
 * Finds every IScopeWinformComponentLoader in the Lantaria Scope assemblies, searching all
 * subdirectories, and calls Initialize on each one.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public static class WinformAssembliesLoader
    {
        public static void Load()
        {
            var winformComponentLoaders = ComponentLoader.LoadComponents<IScopeWinformComponentLoader>(ConfigurationLantariaScope.ManagedAssemblyLantariaScope, SearchOption.AllDirectories);
            foreach (var winformComponent in winformComponentLoaders)
            {
                winformComponent.Initialize();
            }
        }
    }
}
