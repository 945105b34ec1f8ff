/*
 * Registers the services layer with the Prism container. The sensor-chain service, the
 * file-storage service and the hooks service are registered as singletons. Two configuration hooks
 * are added under their own type names, so both stay registered as IConfigurationHook without one
 * replacing the other.
 */
using Prism.Ioc;
using Prism.Modularity;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Configuration.Utils.Hooks;
using ch.AlraBex.Lantaria.Services.Definitions.SensorChains;
using ch.AlraBex.Lantaria.Services.Definitions.Storage;
using ch.AlraBex.Lantaria.Services.SensorChains;
using ch.AlraBex.Lantaria.Services.Storage;

namespace ch.AlraBex.Lantaria.Services;

public class CommonServicesModule : IModule
{
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<ISensorChainService, SensorChainService>();

        containerRegistry.RegisterSingleton<IFileStorageService, FileStorageService>();

        // ################## Configuration hook registration ##########################
        containerRegistry.RegisterInstance<IConfigurationHook>(new RemoveReferenceHook(node => node.Root),
            nameof(RemoveReferenceHook));

        // Unlike RemoveReferenceHook, which is one prebuilt instance given a delegate mapping a
        // node to its Root, this hook is created by the container itself and kept as a single
        // instance.
        containerRegistry.RegisterSingleton<IConfigurationHook, AlarmStateEntityHook>(
            nameof(AlarmStateEntityHook));

        containerRegistry.RegisterSingleton<IConfigurationHooksService, ConfigurationHooksService>();
        // #############################################################################
    }

    /// <summary>
    /// Nothing runs after registration; the module only contributes types.
    /// </summary>
    public void OnInitialized(IContainerProvider containerProvider)
    {
    }
}
