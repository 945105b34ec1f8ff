/*
 * Registers the protection services with the Prism container when the module loads; OnInitialized
 * does nothing.
 */
using Prism.Ioc;
using Prism.Modularity;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using Lantaria.Configurators.Protect.Services.Definitions.HardwareDeviceGeneratorService;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Services;

public class ProtectServicesModule : IModule
{
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<IConfigurationService, ConfigurationService>();

        // ProtectProjectService is registered as a singleton under its own type, and
        // IProtectProjectService and IProjectService are each mapped to the same class.
        containerRegistry.RegisterSingleton<ProtectProjectService>();
        containerRegistry.Register<IProtectProjectService, ProtectProjectService>();
        containerRegistry.Register<IProjectService, ProtectProjectService>();

        containerRegistry.RegisterSingleton<IUndoRedoService, UndoRedoService>();

        // The device generator takes IProtectProjectService in its constructor, so the container
        // supplies it from the mapping above.
        containerRegistry.RegisterSingleton<IHardwareDeviceGeneratorService, HardwareDeviceGeneratorService>();
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
    }
}
