/*
 * Plugs the Xmx device family into the configurator as a Prism module. Prism calls RegisterTypes
 * while the container is being built, and there it adds one named configuration hook; it calls
 * OnInitialized once the container can resolve services. OnInitialized first maps node types to
 * view models for each view context, then adds the Xmv and Xmvs hardware device types. Each
 * view-model entry pairs a view context, a predicate on the node and a factory lambda. The two
 * device descriptions are field initializers, so they exist before either method runs.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.GeneralBottomView;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.NodeView;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ConfigurationHooks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualBearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.CustomQuasiStatic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Ioc;
using Prism.Modularity;
using System;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx
{
    /// <summary>
    /// Holds no mutable state; its only fields are the two readonly device descriptions handed to
    /// the hardware register.
    /// </summary>
    public class CaptureXmxModule : IModule
    {
        /// <summary>
        /// Only the hook is registered here; all other registrations need resolved services and
        /// wait for OnInitialized.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The hook is registered as one shared instance under a name equal to its class name.
            // This lets other IConfigurationHook implementations be registered alongside it and
            // resolved by their own names.
            containerRegistry.RegisterInstance<IConfigurationHook>(new XmxQuadJournalBearingVibrationConfigurationHook(), nameof(XmxQuadJournalBearingVibrationConfigurationHook));
        }

        /// <summary>
        /// View models are registered before the device types; both steps resolve their services
        /// from the finished container.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            RegisterViewModels(containerProvider);

            // The two device description fields were built with the module instance, so they are
            // non-null when passed here.
            var hardwareDeviceRegisterService = containerProvider.Resolve<IHardwareDeviceRegisterService>();
            hardwareDeviceRegisterService.RegisterDeviceType(this._xmvHardwareDeviceInformation);
            hardwareDeviceRegisterService.RegisterDeviceType(this._xmvsHardwareDeviceInformation);
        }

        /// <summary>
        /// Every factory below casts the node to the type its predicate tested, so each cast holds
        /// only for nodes that passed the matching predicate. The copy-paste service is resolved
        /// once, and the same instance is captured by both vertical-list factories.
        /// </summary>
        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
            var configurationCopyPasteService = containerProvider.Resolve<IConfigurationCopyPasteService>();

            // Single channels and multi-channel nodes get separate vertical-list view models; both
            // share the copy-paste service resolved above.
            viewModelRegisterService.Register(
                ViewContextProvider.VerticalList,
                node => node is XmxSingleChannel,
                (node, c) => new XmxSingleChannelViewModel((XmxSingleChannel)node, configurationCopyPasteService));

            viewModelRegisterService.Register(
                ViewContextProvider.VerticalList,
                node => node is IXmxMultiChannel,
                (node, c) => new XmxMultiChannelViewModel((IXmxMultiChannel)node, configurationCopyPasteService));

            // Unlike the copy-paste service, the channel-and-processing factory and the
            // point-connection service are resolved each time this factory runs, through the
            // captured container provider.
            viewModelRegisterService.Register(
                ViewContextProvider.GeneralView,
                node => node is XmxSingleChannel,
                (node, c) => new XmxSingleChannelGeneralViewModel(
                    (XmxSingleChannel)node,
                    containerProvider.Resolve<IChannelAndProcessingFactoryService>(),
                    containerProvider.Resolve<IMachineComponentPointConnectionService>()));

            viewModelRegisterService.Register(
                ViewContextProvider.GeneralView,
                node => node is IXmxMultiChannel,
                (node, _) => new XmxMultiChannelGeneralViewModel((IXmxMultiChannel)node));

            // The DetailsView context holds the most entries: device, processing block, single
            // channel, multi-channel, and eleven monitoring section types.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxDevice,
                (node, _) => new XmxDevicePropertiesContainerViewModel((XmxDevice)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxProcessingBlock,
                (node, _) => new XmxProcessingBlockViewModel((XmxProcessingBlock)node));

            // Single channels reuse the same bottom view model type here that the
            // GeneralBottomView entry below also creates for them.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxSingleChannel,
                (node, _) => new XmxGenericSingleChannelGeneralBottomViewModel((XmxSingleChannel)node));

            // Multi-channel nodes match this DetailsView entry, but its factory yields null
            // instead of a view model.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is IXmxMultiChannel,
                (node, _) => null);

            // Each of the following entries matches one monitoring section type and wraps it in a
            // view model dedicated to that section. Adding a new section type means adding one
            // more entry of this shape.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxCustomDynamicProcessingBlockMonitoringSection,
                (node, _) => new XmxCustomDynamicProcessingBlockMonitoringSectionViewModel((XmxCustomDynamicProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxShaftRelativeProcessingBlockMonitoringSection,
                (node, _) => new XmxShaftRelativeProcessingBlockMonitoringSectionViewModel((XmxShaftRelativeProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection,
                (node, _) => new XmxBearingAbsoluteVibrationProcessingBlockMonitoringSectionViewModel((XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxCustomQuasiStaticProcessingBlockMonitoringSection,
                (node, _) => new XmxCustomQuasiStaticProcessingBlockMonitoringSectionViewModel((XmxCustomQuasiStaticProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxSpeedProcessingBlockMonitoringSection,
                (node, _) => new XmxSpeedProcessingBlockMonitoringSectionViewModel((XmxSpeedProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxDualShaftRelativeProcessingBlockMonitoringSection,
                (node, _) => new XmxDualShaftRelativeProcessingBlockMonitoringSectionViewModel((XmxDualShaftRelativeProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection,
                (node, _) => new XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSectionViewModel((XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection,
                (node, _) => new XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSectionViewModel((XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection,
                (node, _) => new XmxQuadJournalBearingVibrationProcessingBlockMonitoringSectionViewModel((XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxAirGapProcessingBlockMonitoringSection,
                (node, _) => new XmxAirGapProcessingBlockMonitoringSectionViewModel((XmxAirGapProcessingBlockMonitoringSection)node));

            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is XmxMagneticFluxProcessingBlockMonitoringSection,
                (node, _) => new XmxMagneticFluxProcessingBlockMonitoringSectionViewModel((XmxMagneticFluxProcessingBlockMonitoringSection)node));

            // This is the only entry that passes an extra numeric argument, 100, after the
            // factory.
            viewModelRegisterService.Register(
                ViewContextProvider.GeneralBottomView,
                node => node is XmxSingleChannel,
                (node, _) => new XmxGenericSingleChannelGeneralBottomViewModel((XmxSingleChannel)node),
                100);

            // Tacho channels get their own bottom view model in the same GeneralBottomView context
            // as the generic single-channel entry.
            viewModelRegisterService.Register(
                ViewContextProvider.GeneralBottomView,
                node => node is XmxTachoChannel,
                (node, _) => new XmxTachoChannelGeneralBottomViewModel((XmxTachoChannel)node));

            // Processing blocks with dynamic processings get an alarm tab built from the block
            // itself.
            viewModelRegisterService.Register(
                ViewContextProvider.AlarmsView,
                node => node is XmxDynamicWithProcessingsProcessingBlock,
                (node, _) => new XmxDynamicWithProcessingsAlarmTabViewModel((XmxDynamicWithProcessingsProcessingBlock)node));

            // The predicate checks the block's Monitoring object, not the block, and the pattern
            // variable pb exists only inside the predicate. The factory therefore casts the node
            // and its Monitoring again, which is valid only because the predicate already matched.
            viewModelRegisterService.Register(
                ViewContextProvider.AlarmsView,
                node => node is XmxProcessingBlock pb && pb.Monitoring is IXmxStaticDataEntityOwner,
                (node, _) => new XmxStaticDataEntityOwnerAlarmTabViewModel((IXmxStaticDataEntityOwner)((XmxProcessingBlock)node).Monitoring));

            // Every XmxProcessingBlock gets a data-entities tab, whatever its monitoring type.
            viewModelRegisterService.Register(
                ViewContextProvider.DataEntitiesView,
                node => node is XmxProcessingBlock,
                (node, _) => new XmxDataEntitiesTabViewModel((XmxProcessingBlock)node));
        }

        /// <summary>
        /// Describes the Xmv device to the hardware register. It supplies the node type, the
        /// localized display name from the statically imported Xmx localization package, and the
        /// icon as a relative WPF pack-style resource path. It also gives the device type and the
        /// two system identifiers the device is offered for, system and slim. Its factory creates a
        /// fresh XmvDevice on each call and names it with the same localized name.
        /// </summary>
        private readonly HardwareDeviceInformation<DeviceType> _xmvHardwareDeviceInformation = new HardwareDeviceInformation<DeviceType>(
            XmxConfigurationNodeTypeProvider.XmvDevice,
            Xmv_Name,
            new Uri("/Lantaria.Configurators.Capture.Packages.Vm600;component/Xmx/Resources/HardwareIcons/HardwareXmvDevice.png", UriKind.Relative),
            GlobalProvider.XmvDeviceType,
            new[] { LantariaVm600SystemTypeIdentifierProvider.SystemIdentifier, LantariaVm600SystemTypeIdentifierProvider.SlimIdentifier },
            () => new XmvDevice { Name = Xmv_Name });

        /// <summary>
        /// Same shape as the Xmv description; only the node type, name, icon, device type and
        /// created device class differ, while the system identifiers are the same.
        /// </summary>
        private readonly HardwareDeviceInformation<DeviceType> _xmvsHardwareDeviceInformation = new HardwareDeviceInformation<DeviceType>(
            XmxConfigurationNodeTypeProvider.XmvsDevice,
            Xmvs_Name,
            new Uri("/Lantaria.Configurators.Capture.Packages.Vm600;component/Xmx/Resources/HardwareIcons/HardwareXmvsDevice.png", UriKind.Relative),
            GlobalProvider.XmvsDeviceType,
            new[] { LantariaVm600SystemTypeIdentifierProvider.SystemIdentifier, LantariaVm600SystemTypeIdentifierProvider.SlimIdentifier },
            () => new XmvsDevice { Name = Xmvs_Name });
    }
}
