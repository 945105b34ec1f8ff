/*
 * Prism module for HdaGateway nodes. At registration it adds the factory to the container, and
 * after initialization it tells the view-model register which view model to build for these nodes
 * in the system main view.
 */
using Prism.Ioc;
using Prism.Modularity;
using ch.AlraBex.Lantaria.Configurators.Common.HdaGateway.Views;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;

namespace ch.AlraBex.Lantaria.Configurators.Common.HdaGateway;

using HdaGateway = ch.AlraBex.Lantaria.Common.Configuration.Gateways.HdaGateway;

public class HdaGatewayModule : IModule
{
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // The name keeps this factory apart from other implementations registered under the same
        // IConfigurationNodeFactory interface.
        containerRegistry.Register<IConfigurationNodeFactory, HdaGatewayFactory>(nameof(HdaGatewayFactory));
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
        RegisterViewModels(containerProvider: containerProvider);
    }

    private void RegisterViewModels(IContainerProvider containerProvider)
    {
        // The creator's cast relies on the predicate having matched an HdaGateway first.
        containerProvider.Resolve<IViewModelRegisterService>()
            .Register(ViewContextProvider.SystemMainView,
                      node => node is HdaGateway,
                      (node, _) => new HdaGatewayViewModel((HdaGateway)node),
                      1024);
    }
}
