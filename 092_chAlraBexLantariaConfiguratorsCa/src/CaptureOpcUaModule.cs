/*
 * Wires OPC UA server and device support into a Prism-based WPF configurator. Type registration
 * adds node factories, slot builders, a shared browser service and a system tree node provider to
 * the container. Once the module is initialized, it resolves the view-model register service and
 * maps each OPC UA configuration node type to a view-model creator for each view context. Prism
 * calls RegisterTypes before OnInitialized, so the container entries exist before the creators can
 * run.
 */
using System.Windows;

using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

using Prism.Ioc;
using Prism.Modularity;

using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.SystemConnector;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.SystemTreeNodeProvider;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Device;

public class CaptureOpcUaModule : IModule
{
    /// <summary>
    /// Each factory, slot builder and tree node provider is registered under its own class name, so
    /// several implementations of the same interface can sit side by side in the container.
    /// </summary>
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        //register domain services
        containerRegistry.Register<IConfigurationNodeFactory, Factories.OpcUaServerFactory>(nameof(Factories.OpcUaServerFactory));
        containerRegistry.Register<IConfigurationNodeFactory, Factories.OpcUaDeviceFactory>(nameof(Factories.OpcUaDeviceFactory));

        containerRegistry.Register<ISlotItemBuilder, SlotBuilders.OpcUaStatesGroupSlotBuilder>(nameof(SlotBuilders.OpcUaStatesGroupSlotBuilder));
        containerRegistry.Register<ISlotItemBuilder, SlotBuilders.OpcUaProcessingBlockSlotBuilder>(nameof(SlotBuilders.OpcUaProcessingBlockSlotBuilder));

        // As a singleton, one browser service instance is shared by every consumer that resolves
        // it from this container.
        containerRegistry.RegisterSingleton<Services.OpcUaBrowserService.IOpcUaBrowserService, Services.OpcUaBrowserService.OpcUaBrowserService>();

        containerRegistry.Register<ISystemTreeNodeProvider, OpcUaDeviceSystemTreeNodeProvider>(nameof(OpcUaDeviceSystemTreeNodeProvider));
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
        // View models are registered here rather than in RegisterTypes because resolving
        // IViewModelRegisterService needs a built container provider.
        RegisterViewModels(containerProvider);
    }

    private static void RegisterViewModels(IContainerProvider containerProvider)
    {
        IViewModelRegisterService? viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();

        // Each registration pairs a view context with a predicate on the node and a creator that
        // casts the node to the type the predicate checked.
        viewModelRegisterService.Register(
            ViewContextProvider.DetailsView,
            node => node is OpcUaServer,
            (node, _) => new Views.Server.OpcUaServerViewModel((OpcUaServer)node));

        // Any configuration node whose closest OpcUaDevice parent in the hardware view is non-null
        // matches here, not just the device itself, so everything under an OPC UA device gets the
        // slot-menu main view.
        viewModelRegisterService.Register(
            ViewContextProvider.SystemMainView,
             node => node is IConfigurationNode configurationNode
                            && configurationNode.FindClosestParentOfType<OpcUaDevice>(ConfigurationView.Hardware) is not null,
            (node, _) => new Core.Views.Systems.SystemWithSlotMenuViewModel((IConfigurationNode)node));

        // The dialog service is resolved inside the lambda, so it is fetched each time a view
        // model is created, not once at registration.
        viewModelRegisterService.Register(
            ViewContextProvider.SystemView,
            node => node is OpcUaDevice,
            (node, _) => new Views.Device.OpcUaDeviceViewModel((OpcUaDevice)node, containerProvider.Resolve<IDialogService>()));

        viewModelRegisterService.Register(
            ViewContextProvider.SystemView,
            node => node is OpcUaProcessingBlock,
            (node, _) => new Views.ProcessingBlock.OpcUaProcessingBlockViewModel((OpcUaProcessingBlock)node, containerProvider.Resolve<IDialogService>(), containerProvider.Resolve<IWizardService>()));

        viewModelRegisterService.Register(
           ViewContextProvider.SystemView,
           node => node is OpcUaScalarDataEntity,
           (node, _) => new Views.DataEntity.OpcUaScalarDataEntityViewModel((OpcUaScalarDataEntity)node));

        // OpcUaProcessingBlock is registered again for the vertical list context, where it gets
        // the generic node view model instead of the detail view model from the SystemView
        // registration.
        viewModelRegisterService.Register(
            ViewContextProvider.VerticalList,
            node => node is OpcUaProcessingBlock,
            (node, _) => new ConfigurationNodeViewModel<OpcUaProcessingBlock>(
                (OpcUaProcessingBlock)node,
                containerProvider.Resolve<IConfigurationService>(),
                containerProvider.Resolve<IConfigurationCopyPasteService>()));

        viewModelRegisterService.Register(
            ViewContextProvider.SystemView,
            node => node is OpcUaStatesGroup,
            (node, _) => new Views.StatesGroup.OpcUaStatesGroupViewModel((OpcUaStatesGroup)node, containerProvider.Resolve<IDialogService>(), containerProvider.Resolve<IWizardService>()));

        // The boolean state entity type comes from the OPC UA client configuration namespace, so
        // its full name is spelled out.
        viewModelRegisterService.Register(
            viewContext: ViewContextProvider.SystemView,
            isApplicable: node => node is Lantaria.OpcUa.Client.Configuration.StateEntities.OpcUaBooleanStateEntity,
            creator: (node, _) => new Views.StateEntity.OpcUaBooleanStateEntityViewModel((Lantaria.OpcUa.Client.Configuration.StateEntities.OpcUaBooleanStateEntity)node));

        viewModelRegisterService.Register(
            viewContext: ViewContextProvider.VerticalList,
            isApplicable: node => node is OpcUaStatesGroup,
            creator: (node, _) => new ConfigurationNodeViewModel<OpcUaStatesGroup>(
                (OpcUaStatesGroup)node,
                containerProvider.Resolve<IConfigurationService>(),
                containerProvider.Resolve<IConfigurationCopyPasteService>()));

        // The creator casts the second argument to SelectionViewModelParameters, so callers in
        // this context must pass that type; any other type makes the cast throw
        // InvalidCastException.
        viewModelRegisterService.Register(
            viewContext: ViewContextProvider.SystemConnectionView,
            isApplicable: node => node is OpcUaDevice,
            creator: (node, parameters) => new SystemWithProcessingSlotCollectionConnectorViewModel((OpcUaDevice)node, (SelectionViewModelParameters)parameters));
    }
}
