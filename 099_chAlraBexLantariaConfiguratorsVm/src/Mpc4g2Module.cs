/*
 * Plugs the Mpc4g2 device family into a Prism-hosted configurator. In the registration phase it
 * adds named builders, exporters, a post-copy action, an importer, a rectifier-group provider and
 * two singleton factory-factories to the container, and puts channel factories into static
 * managers. In the initialization phase it resolves shared services and registers several kinds of
 * object into them: view-model creators, data-entity factories, slot filtering, status observers,
 * input-channel references, a comparer factory, an adaptive-limit factory and the importer. Prism
 * calls RegisterTypes before OnInitialized, so every service resolved in the second phase must
 * already be registered by some module in the first. The standard and SIL submodules run after
 * this module's own work in both phases.
 */
using Prism.Ioc;
using Prism.Modularity;
using Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.SlotCollection;
using ch.AlraBex.Lantaria.Configurators.Vm600.Alarms.Factory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.CopyPaste;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.DataEntityFactories;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Export;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.InputChannelReferenceProvider;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.SingleChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.SlotBuilders;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.GeneralBottomView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.JumperView;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Prism calls RegisterTypes while the container is still being built and OnInitialized once it
    /// can resolve. This class forwards both calls to its two submodules, so those submodules are
    /// not loaded as modules of their own here.
    /// </summary>
    public class Mpc4g2Module : IModule
    {
        /// <summary>
        /// Built in the constructor and kept for the module's lifetime, so one instance receives
        /// both the RegisterTypes call and the later OnInitialized call.
        /// </summary>
        private readonly Mpc4g2StandardModule _standardModule;
        /// <summary>
        /// SIL counterpart of _standardModule. It is driven the same way and always after the
        /// standard submodule in both phases.
        /// </summary>
        private readonly Mpc4g2SilModule _silModule;

        /// <summary>
        /// Only creates the submodules. No container work happens here, because Prism has not yet
        /// handed over a registry or provider at construction time.
        /// </summary>
        public Mpc4g2Module()
        {
            _standardModule = new Mpc4g2StandardModule();
            _silModule = new Mpc4g2SilModule();
        }

        /// <summary>
        /// Everything here is a plain container registration, except RegisterChannelFactories,
        /// which writes into static managers. Nothing is resolved here, because the container
        /// cannot resolve during this phase.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Registered by concrete type, not by an interface. A plain Register would be
            // transient, and each resolve would then return a new instance without the factories
            // added in OnInitialized.
            containerRegistry.RegisterSingleton<Mpc4g2SElteToEntityFactoryFactory>();
            // Same reasoning as the S variant. RegisterVElteToEntityFactories resolves this
            // concrete type and adds its two factories to the single shared instance.
            containerRegistry.RegisterSingleton<Mpc4g2VElteToEntityFactoryFactory>();

            // Named registrations let six builders share the ISlotItemBuilder interface without
            // replacing one another. Each name string matches its class name, but it is a literal,
            // so renaming a class leaves its key unchanged. Both the standard and the SIL relay
            // builders are registered here, not in the submodules.
            containerRegistry.Register<ISlotItemBuilder, Mpc4g2ChannelSlotBuilder>("Mpc4g2ChannelSlotBuilder");
            containerRegistry.Register<ISlotItemBuilder, LogicalFunctionBuilder>("LogicalFunctionBuilder");
            containerRegistry.Register<ISlotItemBuilder, Mpc4g2StandardRelayBuilder>("Mpc4g2StandardRelayBuilder");
            containerRegistry.Register<ISlotItemBuilder, Mpc4g2SilRelayBuilder>("Mpc4g2SilRelayBuilder");
            containerRegistry.Register<ISlotItemBuilder, FaultRelayBuilder>("FaultRelayBuilder");
            containerRegistry.Register<ISlotItemBuilder, AnalogOutputBuilder>("AnalogOutputBuilder");

            // Twelve IObjectExporter implementations are registered under their own names.
            // Register without Singleton is transient in Prism, so each resolve by name builds a
            // new exporter.
            containerRegistry.Register<IObjectExporter, Mpc4g2ConfigurationSectionObjectExporter>("Mpc4g2ConfigurationSectionObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2ProtectionConfigurationSectionObjectExporter>("Mpc4g2ProtectionConfigurationSectionObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2DynamicProcessingBlockProtectionSectionObjectExporter>("Mpc4g2DynamicProcessingBlockProtectionSectionObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2ChannelObjectExporter>("Mpc4g2ChannelObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2InputChannelObjectExporter>("Mpc4g2InputChannelObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2ProcessingBlockObjectExporter>("Mpc4g2ProcessingBlockObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2LogicalFunctionObjectExporter>("Mpc4g2LogicalFunctionObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2StaticDataEntityObjectExporter>("Mpc4g2StaticDataEntityObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2SMaxVectorDataEntityObjectExporter>("Mpc4g2SMaxVectorDataEntityObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2VMaxVectorDataEntityObjectExporter>("Mpc4g2VMaxVectorDataEntityObjectExporter");
            containerRegistry.Register<IObjectExporter, Mpc4g2FixedLimitsAlarmObjectExporter>("Mpc4g2FixedLimitsAlarmObjectExporter");
            containerRegistry.Register<IObjectExporter, SlotMpc4g2ChannelObjectExporter>("SlotMpc4g2ChannelObjectExporter");
            // The only IPostCopyAction this module contributes. It is registered by name and
            // transient, like the exporters.
            containerRegistry.Register<IPostCopyAction, Mpc4g2DevicePostCopyAction>("Mpc4g2DevicePostCopyAction");
            // This literal must stay equal to nameof(Mpc4g2MonitoringImporter), which
            // RegisterConfigurationNodeImporters uses to resolve it. If the class is renamed,
            // nameof follows the new name but this string does not, and the named lookup no longer
            // finds this registration.
            containerRegistry.Register<IConfigurationNodeImporter, Mpc4g2MonitoringImporter>("Mpc4g2MonitoringImporter");

            // The submodules receive the same registry and add their own types after the shared
            // ones above. The SIL submodule always registers after the standard one.
            _standardModule.RegisterTypes(containerRegistry);
            _silModule.RegisterTypes(containerRegistry);

            // This does not use the container. The factories go straight into the static
            // SingleChannelFactoryManager and DualChannelFactoryManager, so they exist from the
            // registration phase on, before any OnInitialized runs.
            RegisterChannelFactories();

            // Registered last, after the submodules, under its class name. Nothing in this module
            // resolves it, so its consumer sits outside the code shown.
            containerRegistry.Register<ITimeDomainRectifiersGroupDefinitionProvider, Mpc4g2TimeDomainRectifiersGroupDefinitionProvider>("Mpc4g2TimeDomainRectifiersGroupDefinitionProvider");
        }

        /// <summary>
        /// Order matters here. System types are registered first with the provider, the view-model
        /// and factory registrations follow, and the submodules initialize last. This lets the
        /// submodules find every registration made by the outer module already in place.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Runs before any service resolve in this method and receives the same container
            // provider.
            SystemTypeRegisterHandler.RegisterSystemTypeForContainer(containerProvider);
            // View-model creators are registered only now, because IViewModelRegisterService can
            // only be resolved once the container is built.
            RegisterViewModels(containerProvider);
            RegisterDataEntityFactories(containerProvider);
            RegisterSlotFiltering(containerProvider);
            RegisterDeviceStatusObserver(containerProvider);
            // Mpc4g2SElteToEntityFactoryFactory resolves to the singleton registered in
            // RegisterTypes, so the factories added here stay visible to every later resolve.
            RegisterSElteToEntityFactories(containerProvider);
            // Fills the singleton V factory-factory in the same way as the S one, with the same
            // reliance on the RegisterSingleton call in RegisterTypes.
            RegisterVElteToEntityFactories(containerProvider);
            RegisterDeviceInputChannelReferenceProvider(containerProvider);
            RegisterConfigurationComparerFactory(containerProvider);
            RegisterAdaptiveMonitoringFactory(containerProvider);
            // The importer itself was registered in RegisterTypes. Here it is resolved and handed
            // to the importer provider, which is what makes it usable for imports.
            RegisterConfigurationNodeImporters(containerProvider);

            // The submodules initialize after every outer registration, so they can build on the
            // view models, factories and observers registered above. The SIL submodule again runs
            // after the standard one.
            _standardModule.OnInitialized(containerProvider);
            _silModule.OnInitialized(containerProvider);
        }

        /// <summary>
        /// Connects the container registration to the importer provider. Without this call,
        /// Mpc4g2MonitoringImporter would sit in the container unused by the provider.
        /// </summary>
        private static void RegisterConfigurationNodeImporters(IContainerProvider containerProvider)
        {
            IConfigurationNodeImporterProvider importerProvider = containerProvider.Resolve<IConfigurationNodeImporterProvider>();
            // Because the importer was registered with Register and not RegisterSingleton, this
            // resolve builds a new instance. The provider keeps that instance, and it is distinct
            // from any later resolve by the same name.
            IConfigurationNodeImporter mpc4g2ConfigurationNodeImporter = containerProvider.Resolve<IConfigurationNodeImporter>(nameof(Mpc4g2MonitoringImporter));
            importerProvider.RegisterConfigurationNodeImporter(mpc4g2ConfigurationNodeImporter);
        }

        /// <summary>
        /// Registers three single-channel factories and two dual-channel factories. This is an
        /// instance method but reads no fields. Each call creates new factory objects, so calling
        /// it again would hand the managers further instances.
        /// </summary>
        private void RegisterChannelFactories()
        {
            // Single-channel factories for the dynamic, tacho and quasi-static kinds all go to the
            // same static manager.
            SingleChannelFactoryManager.RegisterFactory(new Mpc4g2DynamicChannelFactory());
            SingleChannelFactoryManager.RegisterFactory(new Mpc4g2TachoChannelFactory());
            SingleChannelFactoryManager.RegisterFactory(new Mpc4g2QuasiStaticChannelFactory());

            // The dual-channel manager gets a dynamic factory and an auxiliary factory, kept
            // separate from the single-channel manager above.
            DualChannelFactoryManager.RegisterFactory(new Mpc4g2DynamicDualChannelFactory());
            DualChannelFactoryManager.RegisterFactory(new Mpc4g2AuxiliaryDualChannelFactory());
        }

        /// <summary>
        /// Each Register call pairs a view context, a predicate on the node and a creator that
        /// receives the node and a parameter object. Services used inside creators are resolved
        /// from the captured provider each time a view model is built, not once here. The dialog
        /// service is the one exception: it is resolved once at the end of this method.
        /// </summary>
        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            // A single register service instance collects every entry from this method and from
            // RegisterProtectionSectionsViewModels.
            IViewModelRegisterService viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
            // VerticalList entries ignore the parameter object. The channel view models here are
            // written with the Mpc4g2.Views.NodeView prefix, while the unqualified
            // Mpc4g2SingleChannelViewModel in the DetailsView entries is resolved through the
            // using directives instead.
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2SingleChannel,
                (node, _) => new Mpc4g2.Views.NodeView.Mpc4g2SingleChannelViewModel((Mpc4g2SingleChannel)node, containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2DualChannel,
                (node, _) => new Mpc4g2.Views.NodeView.Mpc4g2DualChannelViewModel((Mpc4g2DualChannel)node, containerProvider.Resolve<IConfigurationCopyPasteService>()));
            // Logical functions, relays and analog outputs use the generic
            // ConfigurationNodeViewModel and receive both the configuration service and the
            // copy-paste service. The cast is valid because the predicate has just checked the
            // same type.
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2LogicalFunction,
                (node, _) => new ConfigurationNodeViewModel<Mpc4g2LogicalFunction>((Mpc4g2LogicalFunction)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2StandardRelay,
                (node, _) => new ConfigurationNodeViewModel<Mpc4g2StandardRelay>((Mpc4g2StandardRelay)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>()));
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2SilRelay,
                (node, _) => new ConfigurationNodeViewModel<Mpc4g2SilRelay>((Mpc4g2SilRelay)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>()));
            // Unlike the other ConfigurationNodeViewModel entries, the fault relay passes an extra
            // fourth argument: a function that returns false for any input.
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2FaultRelay,
                (node, _) => new ConfigurationNodeViewModel<Mpc4g2FaultRelay>((Mpc4g2FaultRelay)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>(), _ => false));
            viewModelRegisterService.Register(ViewContextProvider.VerticalList,
                node => node is Mpc4g2AnalogOutput,
                (node, _) => new ConfigurationNodeViewModel<Mpc4g2AnalogOutput>((Mpc4g2AnalogOutput)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>()));
            // The parameter object is cast to IsNonEditableViewModelCreatorParameters. A caller
            // passing any other type gets an InvalidCastException when the view model is created.
            // Only IsNonEditable is forwarded.
            viewModelRegisterService.Register(ViewContextProvider.GeneralBottomView,
                node => node is Mpc4g2SingleChannel,
                (node, parameters) => new Mpc4g2GenericSingleChannelGeneralBottomViewModel((Mpc4g2SingleChannel)node, ((IsNonEditableViewModelCreatorParameters)parameters).IsNonEditable),
                viewModelPriority: 100);
            // This entry has no explicit priority, while the generic single-channel bottom view
            // above sets 100. How priorities are compared when several predicates match is decided
            // inside the register service.
            viewModelRegisterService.Register(ViewContextProvider.GeneralBottomView,
                node => node is Mpc4g2TachoChannel,
                (node, parameters) => new Mpc4g2TachoChannelGeneralBottomViewModel((Mpc4g2TachoChannel)node, ((IsNonEditableViewModelCreatorParameters)parameters).IsNonEditable));
            // The channel and logical-function DetailsView entries expect
            // SystemLayoutViewModelCreatorParameters. In contrast, the protection-section entries
            // registered later expect IsNonEditableViewModelCreatorParameters.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2SingleChannel,
                (node, parameters) => new Mpc4g2SingleChannelViewModel((Mpc4g2SingleChannel)node, (SystemLayoutViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualChannel,
                (node, parameters) => new Mpc4g2DualChannelViewModel((Mpc4g2DualChannel)node, (SystemLayoutViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2LogicalFunction,
                (node, parameters) => new Mpc4g2LogicalFunctionViewModel((Mpc4g2LogicalFunction)node, (SystemLayoutViewModelCreatorParameters)parameters));
            // The standard and SIL relays share Mpc4g2RelayViewModel but are passed as their own
            // node types. Like the analog-output entry, they ignore the parameter object.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2StandardRelay,
                (node, _) => new Mpc4g2RelayViewModel((Mpc4g2StandardRelay)node));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2SilRelay,
                (node, _) => new Mpc4g2RelayViewModel((Mpc4g2SilRelay)node));
            // The fault relay's detail view, unlike the other relays, takes the system-layout
            // parameters, so it must be created with that parameter type.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2FaultRelay,
                (node, parameters) => new Mpc4g2FaultRelayViewModel((Mpc4g2FaultRelay)node, (SystemLayoutViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2AnalogOutput,
                (node, _) => new Mpc4g2AnalogOutputViewModel((Mpc4g2AnalogOutput)node));
            // Matches any Mpc4g2Channel and ignores both the node and the parameters, so each call
            // returns a fresh DefaultProcessingViewModel. Its priority of 1 is set explicitly,
            // unlike most DetailsView entries.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2Channel,
                (_, _) => new DefaultProcessingViewModel(),
                viewModelPriority: 1);
            // The only JumperView entry. It matches device nodes, not channels, and ignores the
            // parameter object.
            viewModelRegisterService.Register(ViewContextProvider.JumperView,
                node => node is Mpc4g2Device,
                (node, _) => new Mpc4g2JumpersViewModel((Mpc4g2Device)node));

            // IDialogService is resolved here once, at initialization. That single instance is
            // then captured by every taper creator in the next method.
            RegisterProtectionSectionsViewModels(viewModelRegisterService, containerProvider.Resolve<IDialogService>());
        }

        /// <summary>
        /// Every entry here targets DetailsView and casts its parameters to
        /// IsNonEditableViewModelCreatorParameters. Creators take one of two shapes: most reach
        /// through ProcessingBlock.Channel and cast that channel, while a few pass the section node
        /// itself to the view model.
        /// </summary>
        private static void RegisterProtectionSectionsViewModels(IViewModelRegisterService viewModelRegisterService, IDialogService dialogService)
        {
            // The channel cast ties each section type to a channel kind. For example, a
            // shaft-relative section's ProcessingBlock.Channel must be an Mpc4g2SingleChannel;
            // otherwise creating the view model throws InvalidCastException.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2ShaftRelativeProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2ShaftRelativeProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2ShaftRelativeProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2CombustionDynamicsProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2CombustionDynamicsProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2CombustionDynamicsProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2BearingAbsoluteVibrationProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2PositionProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2PositionProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2PositionProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2QuasiStaticPressureProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2QuasiStaticTemperatureProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            // The delta quasi-static sections expect a dual channel behind their processing block,
            // unlike the single-channel quasi-static entries just above.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DeltaQuasiStaticPressureProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DeltaQuasiStaticTemperatureProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DifferentialHousingExpansionProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2ShaftAxialPositionShaftEndProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2ShaftAxialPositionCollarProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2ShaftEccentricityProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2ShaftEccentricityProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2ShaftEccentricityProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2RotorPositionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2RotorPositionCollarProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2RotorPositionCollarProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DifferentialExpansionCollarProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2RotorExpansionCollarProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2HousingExpansionProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2HousingExpansionProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2HousingExpansionProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            // The pendulum entries match a concrete section type but pass the node cast to
            // Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase. No channel is
            // extracted, so the view model works from the section itself.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DifferentialExpansionPendulumProcessingViewModel((Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase)node, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2RotorExpansionPendulumProcessingViewModel((Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase)node, (IsNonEditableViewModelCreatorParameters)parameters));
            // The section node is passed as-is here, not its processing block's channel. This is
            // the second creator shape used in this method.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualShaftRelativeProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualShaftRelativeProcessingViewModel((Mpc4g2DualShaftRelativeProcessingBlockProtectionSection)node, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualShaftAbsoluteProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualShaftAxialPositionShaftEndProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualShaftAxialPositionCollarProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualMathematicalFunctionProcessingViewModel((Mpc4g2DualChannel)((Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            // The only entry that expects an Mpc4g2TachoChannel behind its processing block.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2SpeedProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2SpeedProcessingViewModel((Mpc4g2TachoChannel)((Mpc4g2SpeedProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));

            // The four taper view models are the only ones here that receive the dialog service,
            // and all four share the single instance resolved in RegisterViewModels.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DifferentialExpansionDualTaperViewModel((Mpc4g2DualChannel)((Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection)node).ProcessingBlock.Channel, dialogService, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DifferentialExpansionSingleTaperViewModel((Mpc4g2DualChannel)((Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection)node).ProcessingBlock.Channel, dialogService, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2RotorExpansionDualTaperViewModel((Mpc4g2DualChannel)((Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection)node).ProcessingBlock.Channel, dialogService, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2RotorExpansionSingleTaperViewModel((Mpc4g2DualChannel)((Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection)node).ProcessingBlock.Channel, dialogService, (IsNonEditableViewModelCreatorParameters)parameters));

            // Like the dual shaft-relative entry, the dual collar and dual bearing-absolute
            // entries pass the section itself instead of a channel.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualDifferentialExpansionCollarViewModel((Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection)node, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualRotorExpansionCollarViewModel((Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection)node, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DualBearingAbsoluteProcessingViewModel((Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection)node, (IsNonEditableViewModelCreatorParameters)parameters));
            // Air-gap, magnetic-flux and the custom processing sections all reach a single channel
            // through their processing block.
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2AirGapProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2AirGapProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2AirGapProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2MagneticFluxProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2MagneticFluxProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2MagneticFluxProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2DynamicCustomProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2DynamicCustomProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2DynamicCustomProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
            viewModelRegisterService.Register(ViewContextProvider.DetailsView,
                node => node is Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection,
                (node, parameters) => new Mpc4g2QuasiStaticCustomProcessingViewModel((Mpc4g2SingleChannel)((Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection)node).ProcessingBlock.Channel, (IsNonEditableViewModelCreatorParameters)parameters));
        }

        /// <summary>
        /// Adds eight Mpc4g2 data-entity factories, each a new instance, to the shared data-entity
        /// factory service.
        /// </summary>
        private static void RegisterDataEntityFactories(IContainerProvider containerProvider)
        {
            IDataEntityFactoryService dataEntityFactoryService = containerProvider.Resolve<IDataEntityFactoryService>();
            dataEntityFactoryService.RegisterFactory(new Mpc4g2ScalarAmplitudeDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2ScalarPhaseDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2ScalarFrequencyDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2VectorDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2PhasorDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2FrequencyLineDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2FilteredOrbitDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new Mpc4g2UnfilteredOrbitDataEntityFactory());
        }

        /// <summary>
        /// Resolves the singleton registered in RegisterTypes and adds the measurement factory and
        /// the XY S-max discriminator factory to it.
        /// </summary>
        private static void RegisterSElteToEntityFactories(IContainerProvider containerProvider)
        {
            Mpc4g2SElteToEntityFactoryFactory mpc4G2SElteToEntityFactoryFactory = containerProvider.Resolve<Mpc4g2SElteToEntityFactoryFactory>();
            mpc4G2SElteToEntityFactoryFactory.RegisterFactory(new MeasurementOfSelteToEntityFactory());
            mpc4G2SElteToEntityFactoryFactory.RegisterFactory(new XySmaxDiscriminatorDataEntityFactory());
        }

        /// <summary>
        /// Same procedure as the S method, but it targets the V factory-factory with the
        /// measurement and XY V-max discriminator factories.
        /// </summary>
        private static void RegisterVElteToEntityFactories(IContainerProvider containerProvider)
        {
            Mpc4g2VElteToEntityFactoryFactory mpc4G2VElteToEntityFactoryFactory = containerProvider.Resolve<Mpc4g2VElteToEntityFactoryFactory>();
            mpc4G2VElteToEntityFactoryFactory.RegisterFactory(new MeasurementOfVelteToEntityFactory());
            mpc4G2VElteToEntityFactoryFactory.RegisterFactory(new XyVmaxDiscriminatorDataEntityFactory());
        }

        /// <summary>
        /// Affects only the VerticalList context; other view contexts are untouched by this call.
        /// </summary>
        private static void RegisterSlotFiltering(IContainerProvider containerProvider)
        {
            IUserInterfaceSlotCollectionFiltering userInterfaceSlotCollectionFiltering = containerProvider.Resolve<IUserInterfaceSlotCollectionFiltering>();
            // The array lists only the dual-channel node type. Slots of that type are hidden in
            // the vertical list whenever they are empty.
            userInterfaceSlotCollectionFiltering.RegisterSlotsToHideIfEmpty(ViewContextProvider.VerticalList, new[] { Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel });
        }

        /// <summary>
        /// The standard and SIL status-observer factories are both registered by this module, not
        /// by the submodules.
        /// </summary>
        private static void RegisterDeviceStatusObserver(IContainerProvider containerProvider)
        {
            IDeviceStatusObserverFactoryService deviceStatusObserverFactoryService = containerProvider.Resolve<IDeviceStatusObserverFactoryService>();
            deviceStatusObserverFactoryService.RegisterFactory(new Mpc4g2StandardDeviceStatusObserverFactory());
            deviceStatusObserverFactoryService.RegisterFactory(new Mpc4g2SilDeviceStatusObserverFactory());
        }

        /// <summary>
        /// Two providers are registered: one for regular input channels and one for tacho input
        /// channels.
        /// </summary>
        private static void RegisterDeviceInputChannelReferenceProvider(IContainerProvider containerProvider)
        {
            IInputChannelReferenceService inputChannelReferenceService = containerProvider.Resolve<IInputChannelReferenceService>();
            inputChannelReferenceService.RegisterProvider(new Mpc4g2InputChannelReferenceProvider());
            inputChannelReferenceService.RegisterProvider(new Mpc4g2TachoInputChannelReferenceProvider());
        }

        /// <summary>
        /// A single comparer factory covers the Mpc4g2 device configuration.
        /// </summary>
        private static void RegisterConfigurationComparerFactory(IContainerProvider containerProvider)
        {
            IDeviceConfigurationComparerService deviceConfigurationComparerService = containerProvider.Resolve<IDeviceConfigurationComparerService>();
            deviceConfigurationComparerService.RegisterFactory(new Mpc4g2DeviceConfigurationComparerFactory());
        }

        /// <summary>
        /// Registers one factory with the adaptive monitoring limit service. This is the last
        /// registration the outer module makes before the submodules initialize.
        /// </summary>
        private static void RegisterAdaptiveMonitoringFactory(IContainerProvider containerProvider)
        {
            IAdaptiveMonitoringLimitService adaptiveMonitoringLimitService = containerProvider.Resolve<IAdaptiveMonitoringLimitService>();
            adaptiveMonitoringLimitService.RegisterFactory(new Mpc4g2AdaptiveMonitoringLimitFactory());
        }
    }
}
