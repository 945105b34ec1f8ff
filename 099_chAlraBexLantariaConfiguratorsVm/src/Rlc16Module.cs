/*
 * Adds RLC16 card support to the VM600 configurator as a Prism module. Prism calls RegisterTypes
 * before OnInitialized. RegisterTypes adds named slot builders, exporters and a copy action to the
 * container. OnInitialized then uses services the container can already resolve, such as the view
 * model register and the comparer service. In order, it registers the VM600 rack system types,
 * maps configuration nodes and slots to view models for each view context, and adds an RLC16
 * comparer factory.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Configurators.Common.LiveView;
using ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.CopyPaste;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Export;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.Export;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.SlotBuilders;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.Views.DetailView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.Views.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.Export;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.SlotBuilders;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.Views.DetailView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.Views.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.SlotBuilders;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.JumperView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.LiveView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Entry point the module catalog loads; the class keeps no state, so both callbacks only
    /// register into shared services.
    /// </summary>
    public class Rlc16Module : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Each implementation is registered under its own class name, so several
            // ISlotItemBuilder types can live side by side as named registrations instead of one
            // unnamed mapping for the interface; the Standard and SIL variants each get a logical
            // function builder and a relay builder.
            containerRegistry.Register<ISlotItemBuilder, Rlc16StandardLogicalFunctionSlotBuilder>(nameof(Rlc16StandardLogicalFunctionSlotBuilder));
            containerRegistry.Register<ISlotItemBuilder, Rlc16SilLogicalFunctionSlotBuilder>(nameof(Rlc16SilLogicalFunctionSlotBuilder));
            containerRegistry.Register<ISlotItemBuilder, Rlc16StandardRelayBuilder>(nameof(Rlc16StandardRelayBuilder));
            containerRegistry.Register<ISlotItemBuilder, Rlc16SilRelayBuilder>(nameof(Rlc16SilRelayBuilder));
            // The exporters follow the same naming scheme: one per device variant, plus one
            // logical function exporter shared by both variants.
            containerRegistry.Register<IObjectExporter, Rlc16StandardDeviceObjectExporter>(nameof(Rlc16StandardDeviceObjectExporter));
            containerRegistry.Register<IObjectExporter, Rlc16SilDeviceObjectExporter>(nameof(Rlc16SilDeviceObjectExporter));
            containerRegistry.Register<IObjectExporter, Rlc16LogicalFunctionObjectExporter>(nameof(Rlc16LogicalFunctionObjectExporter));
            // Registered under its class name like the builders, so it sits beside any other named
            // IPostCopyAction registrations.
            containerRegistry.Register<IPostCopyAction, Rlc16DevicePostCopyAction>(nameof(Rlc16DevicePostCopyAction));
        }

        /// <summary>
        /// System types come first and the comparer factory last; each step resolves its own
        /// service from the container.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // The VM600 rack types are registered from this module because no other step here does
            // it.
            SystemTypeRegisterHandler.RegisterSystemTypeForContainer(containerProvider);
            RegisterViewModels(containerProvider);
            RegisterConfigurationComparerFactory(containerProvider);
        }

        /// <summary>
        /// Each registration pairs a view context, a predicate on the node or slot, and a factory.
        /// The factories capture containerProvider and resolve their services only when a view
        /// model is built, not at registration time.
        /// </summary>
        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
            // All four vertical list entries build the same generic ConfigurationNodeViewModel,
            // each typed to its node, using the configuration and copy-paste services.
            viewModelRegisterService.Register(
                ViewContextProvider.VerticalList,
                node => node is Rlc16StandardRelay,
                (node, _) => new ConfigurationNodeViewModel<Rlc16StandardRelay>(
                    (Rlc16StandardRelay) node,
                    containerProvider.Resolve<IConfigurationService>(),
                    containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegisterService.Register(
                ViewContextProvider.VerticalList,
                node => node is Rlc16SilRelay,
                (node, _) => new ConfigurationNodeViewModel<Rlc16SilRelay>(
                    (Rlc16SilRelay) node,
                    containerProvider.Resolve<IConfigurationService>(),
                    containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegisterService.Register(
                ViewContextProvider.VerticalList,
                node => node is Rlc16StandardLogicalFunction,
                (node, _) => new ConfigurationNodeViewModel<Rlc16StandardLogicalFunction>(
                    (Rlc16StandardLogicalFunction) node,
                    containerProvider.Resolve<IConfigurationService>(),
                    containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegisterService.Register(
                ViewContextProvider.VerticalList,
                node => node is Rlc16SilLogicalFunction,
                (node, _) => new ConfigurationNodeViewModel<Rlc16SilLogicalFunction>(
                    (Rlc16SilLogicalFunction) node,
                    containerProvider.Resolve<IConfigurationService>(),
                    containerProvider.Resolve<IConfigurationCopyPasteService>()));
            // The property pattern matches only a Slot<Vm600Card> whose Object is an
            // Rlc16StandardDevice; a slot holding another card or no card fails the test. The
            // parameters are cast explicitly, so a parameters object of any other type throws
            // InvalidCastException.
            viewModelRegisterService.Register(
                ViewContextProvider.LayoutView,
                slot => slot is Slot<Vm600Card> {Object: Rlc16StandardDevice},
                (slot, parameters) => new Rlc16StandardDeviceViewModel(
                    (Slot<Vm600Card>) slot,
                    (Configurators.Controls.DeviceView.DeviceViewModelCreatorParameters) parameters));
            // Same layout rule for the SIL device, matched on Rlc16SilDevice in the slot.
            viewModelRegisterService.Register(
                ViewContextProvider.LayoutView,
                slot => slot is Slot<Vm600Card> {Object: Rlc16SilDevice},
                (slot, parameters) => new Rlc16SilDeviceViewModel(
                    (Slot<Vm600Card>) slot,
                    (Configurators.Controls.DeviceView.DeviceViewModelCreatorParameters) parameters));
            // Relay detail views are split by variant, and each factory receives only the node.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is Rlc16StandardRelay,
                (node, _) => new Rlc16StandardRelayViewModel((Rlc16StandardRelay) node));
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is Rlc16SilRelay,
                (node, _) => new Rlc16SilRelayViewModel((Rlc16SilRelay) node));
            // This predicate tests Rlc16LogicalFunction rather than a variant type, so one detail
            // view model serves any node of that type or a derived one.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is Rlc16LogicalFunction,
                (node, _) => new Rlc16LogicalFunctionViewModel((Rlc16LogicalFunction) node));
            // Matched on Rlc16Device, so every node of that type or a derived one gets the same
            // jumper view model.
            viewModelRegisterService.Register(
                ViewContextProvider.JumperView,
                node => node is Rlc16Device,
                (node, _) => new Rlc16JumpersViewModel((Rlc16Device) node));
            // Every Rlc16Device match gets Rlc16StandardLiveViewModel. It is fed the
            // DevicesDataInterface taken from the parameters, which must be
            // LiveViewModelParameters or the cast throws.
            viewModelRegisterService.Register(
                ViewContextProvider.LiveView,
                node => node is Rlc16Device,
                (node, parameters) => new Rlc16StandardLiveViewModel(
                    (Rlc16Device) node,
                    ((LiveViewModelParameters) parameters).DevicesDataInterface));
        }

        /// <summary>
        /// Adds a new factory instance on each call; the comparer service decides how the factory
        /// is used.
        /// </summary>
        private static void RegisterConfigurationComparerFactory(IContainerProvider containerProvider)
        {
            containerProvider.Resolve<IDeviceConfigurationComparerService>().RegisterFactory(new Rlc16DeviceConfigurationComparerFactory());
        }
    }
}
