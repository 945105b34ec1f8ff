/*
 * Registers the capture configurator's services with the Prism container when the module loads and
 * does nothing once it is initialized. The configuration, point-connection and machinery-menu
 * services are singletons. The pre/post-connect action and the menu provider are registered under
 * names, and the project service is exposed under its concrete type and under two interfaces.
 */
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.MachineryMenu;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.PostConnectActions;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services;

public class CaptureServicesModule : IModule
{
    #region IModule Members

    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<IConfigurationService, ConfigurationService>();
        // The concrete CaptureProjectService gets its own singleton registration, and the two
        // interface mappings after it both point at that same class.
        containerRegistry.RegisterSingleton<CaptureProjectService>();
        containerRegistry.Register<ICaptureProjectService, CaptureProjectService>();
        containerRegistry.Register<IProjectService, CaptureProjectService>();
        // The registration is keyed by the class name, so other IPrePostConnectAction
        // implementations can sit beside this one. MachineComponentPointConnectionService takes
        // the actions as an array.
        containerRegistry.Register<IPrePostConnectAction, SpeedProcessingPrePostAction>(nameof(SpeedProcessingPrePostAction));
        containerRegistry.RegisterSingleton<IMachineComponentPointConnectionService, MachineComponentPointConnectionService>();
        containerRegistry.Register<IMachineryMenuProvider, StandardMachineryMenuProvider>(nameof(StandardMachineryMenuProvider));
        containerRegistry.RegisterSingleton<IMachineryMenuService, MachineryMenuService>();
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
        //no-op
    }

    #endregion
}
