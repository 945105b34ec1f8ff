/*
 * Plugs OPC capture support into a Prism-based configurator. RegisterTypes adds the OPC device
 * factory, the processing-block slot builder and the tree node provider to the container, plus one
 * shared browser service. Prism calls OnInitialized after RegisterTypes, and only then does the
 * module fetch the view model register. It then maps OPC devices and processing blocks to the view
 * models shown in each view context. For every view context, a predicate on the node decides which
 * creator runs.
 */
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.SystemConnector;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.Factories;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.Service.OpcBrowserService;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.SlotBuilders;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.SystemTreeNodeProvider;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.Views.Device;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.Views.ProcessingBlock;
using ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Ioc;
using Prism.Modularity;

namespace Lantaria.Configurators.Capture.Opc
{
    public class CaptureOpcModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Each of these is registered under its type's full name, so other modules can
            // register their own implementations of the same interface without replacing these
            // ones.
            containerRegistry.Register<IConfigurationNodeFactory, OpcDeviceFactory>(typeof(OpcDeviceFactory).FullName);
            containerRegistry.Register<ISlotItemBuilder, OpcProcessingBlockSlotBuilder>(typeof(OpcProcessingBlockSlotBuilder).FullName);
            containerRegistry.Register<ISystemTreeNodeProvider, OpcDeviceSystemTreeNodeProvider>(typeof(OpcDeviceSystemTreeNodeProvider).FullName);
            // Registered as a singleton, so every resolver gets the same browser service instance.
            containerRegistry.RegisterSingleton<IOpcBrowserService, OpcBrowserService>();
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            // This runs here and not in RegisterTypes because it resolves the view model register
            // from the container, and the container is only complete once every module's
            // RegisterTypes has run.
            RegisterViewModels(containerProvider);
        }

        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            var viewModelRegister = containerProvider.Resolve<IViewModelRegisterService>();
            // This main-view entry matches any configuration node for which
            // FindClosestParentOfType finds an OpcDevice in the Hardware view. A node that is not
            // an IConfigurationNode is rejected by the null check before the lookup runs.
            viewModelRegister.Register(
                ViewContextProvider.SystemMainView, node =>
                {
                    var configurationNode = node as IConfigurationNode;
                    return configurationNode is not null
                           && configurationNode.FindClosestParentOfType<OpcDevice>(ConfigurationView.Hardware) != null;
                },
                (node, _) => new SystemWithSlotMenuViewModel(node as IConfigurationNode));
            viewModelRegister.Register(
                ViewContextProvider.SystemView, node => node is OpcDevice,
                (node, _) => new OpcDeviceViewModel(node as OpcDevice, containerProvider.Resolve<IDialogService>()));
            // The system view and the details view build processing blocks with identical
            // creators, and each call makes a new view model instance.
            viewModelRegister.Register(
                ViewContextProvider.SystemView, node => node is OpcProcessingBlock,
                (node, _) => new OpcProcessingBlockViewModel(node as OpcProcessingBlock,
                    containerProvider.Resolve<IDialogService>(),
                    containerProvider.Resolve<IWizardService>()));
            viewModelRegister.Register(
                ViewContextProvider.DetailsView, node => node is OpcProcessingBlock,
                (node, _) => new OpcProcessingBlockViewModel(node as OpcProcessingBlock,
                    containerProvider.Resolve<IDialogService>(),
                    containerProvider.Resolve<IWizardService>()));
            // In the vertical list, a processing block is shown through the generic node view
            // model, which gets the configuration and copy-paste services.
            viewModelRegister.Register(
                ViewContextProvider.VerticalList, node => node is OpcProcessingBlock,
                (node, _) => new ConfigurationNodeViewModel<OpcProcessingBlock>(node as OpcProcessingBlock,
                    containerProvider.Resolve<IConfigurationService>(),
                    containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegister.Register(
                ViewContextProvider.SystemConnectionView, node => node is OpcDevice,
                (node, parameters) => new SystemWithProcessingSlotCollectionConnectorViewModel(node as OpcDevice, (SelectionViewModelParameters)parameters));
        }
    }
}
