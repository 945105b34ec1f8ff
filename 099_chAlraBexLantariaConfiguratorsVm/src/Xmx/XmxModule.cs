/*
 * Plugs XMX device support into the configurator as a Prism module. RegisterTypes adds named
 * container registrations and fills the static channel factory managers. OnInitialized then
 * resolves the application's shared services and hands each of them XMX view models, channel and
 * processing factories, a wizard factory, slot filtering, an importer, data entity factories,
 * input channel reference providers and a tree filter factory.
 * XmxTimeDomainRectifiersGroupDefinitionProvider supplies two fixed rectifier groups, and only for
 * XmxStandardDynamicProcessing owners.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConnectionResolver;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.SlotCollection;
using Prism.Ioc;
using Prism.Modularity;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.QuadChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.ConfigurationImporter.ReferencesSolver;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using IConfigurationNodeImporter = global::Lantaria.Configurators.Common.IConfigurationNodeImporter;
using XmxProcessingBlockCreationWizardFactory = ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel.XmxProcessingBlockCreationWizardFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.DataEntityFactories;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.InputChannelReferenceProvider;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ProcessingBlockFactories;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.SingleChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.DualChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.QuadChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.SystemTreeControlNodeFilterFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Rectifiers;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx
{
    /// <summary>
    /// Prism calls RegisterTypes first and OnInitialized afterwards, so the container may only be
    /// filled in the first method and only resolved from in the second.
    /// </summary>
    public class XmxModule : IModule
    {
        /// <summary>
        /// Each registration is named after its implementing class, so it can later be resolved by
        /// that exact name; RegisterConfigurationNodeImporters depends on this for the importer.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<ISlotItemBuilder, XmxChannelSlotBuilder>(nameof(XmxChannelSlotBuilder));
            containerRegistry.Register<IConfigurationNodeImporter, XmxDeviceImporter>(nameof(XmxDeviceImporter));
            // The three reference solvers share one interface, and their distinct names keep them
            // apart; as singletons, each name resolves to one shared instance.
            containerRegistry.RegisterSingleton<IMonitoringProcessingReferenceSolver, XmxReferencedProcessingBlockDeletedSolver>(nameof(XmxReferencedProcessingBlockDeletedSolver));
            containerRegistry.RegisterSingleton<IMonitoringProcessingReferenceSolver, XmxReferencedProcessingBlockLineAlreadyUsedSolver>(nameof(XmxReferencedProcessingBlockLineAlreadyUsedSolver));
            containerRegistry.RegisterSingleton<IMonitoringProcessingReferenceSolver, XmxReferencedProcessingBlockNotSharingAnymoreSolver>(nameof(XmxReferencedProcessingBlockNotSharingAnymoreSolver));
            containerRegistry.Register<ITimeDomainRectifiersGroupDefinitionProvider, XmxTimeDomainRectifiersGroupDefinitionProvider>(nameof(XmxTimeDomainRectifiersGroupDefinitionProvider));
            // Channel factories go to static managers rather than to the container, so no resolved
            // service is needed and this can run during registration.
            RegisterChannelFactories();
        }

        /// <summary>
        /// By the time this method runs the container is built, so the services it resolves, which
        /// come from other registrations, are available here.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            SystemTypeRegisterHandler.RegisterSystemTypeForContainer(containerProvider);
            RegisterViewModels(containerProvider);
            RegisterProcessingBlockFactories(containerProvider);
            // The wizard factory is resolved by its concrete type and registered with the shared
            // wizard factory service, rather than being created with new like the other factories.
            containerProvider.Resolve<IProcessingBlockCreationWizardFactoryFactory>().RegisterFactory(containerProvider.Resolve<XmxProcessingBlockCreationWizardFactory>());
            RegisterSlotFiltering(containerProvider);
            RegisterConfigurationNodeImporters(containerProvider);
            RegisterDataEntityFactories(containerProvider);
            RegisterDeviceInputChannelReferenceProvider(containerProvider);
            RegisterSystemTreeControlNodeFilterFactories(containerProvider);
        }

        private static void RegisterConfigurationNodeImporters(IContainerProvider containerProvider)
        {
            var configurationNodeImporterProvider = containerProvider.Resolve<IConfigurationNodeImporterProvider>();
            // The name passed here must match the name used in RegisterTypes; because that
            // registration is transient, this resolve yields a fresh importer instance.
            var lantariaConfigurationNodeImporter = containerProvider.Resolve<IConfigurationNodeImporter>(nameof(XmxDeviceImporter));
            configurationNodeImporterProvider.RegisterConfigurationNodeImporter(lantariaConfigurationNodeImporter);
        }

        private static void RegisterSlotFiltering(IContainerProvider containerProvider)
        {
            // In the vertical list view context, dual and quad channel slots are hidden whenever
            // they contain nothing.
            containerProvider.Resolve<IUserInterfaceSlotCollectionFiltering>().RegisterSlotsToHideIfEmpty(
                ViewContextProvider.VerticalList,
                [XmxConfigurationNodeTypeProvider.XmxDualChannel, XmxConfigurationNodeTypeProvider.XmxQuadChannel]
            );
        }

        /// <summary>
        /// Although not static, this method uses no instance state; it creates three single-channel
        /// factories, one dual and one quad, and registers them with their matching manager.
        /// </summary>
        private void RegisterChannelFactories()
        {
            SingleChannelFactoryManager.RegisterFactory(new XmxDynamicChannelFactory());
            SingleChannelFactoryManager.RegisterFactory(new XmxTachoChannelFactory());
            SingleChannelFactoryManager.RegisterFactory(new XmxQuasiStaticChannelFactory());
            DualChannelFactoryManager.RegisterFactory(new XmxDynamicDualChannelFactory());
            QuadChannelFactoryManager.RegisterFactory(new XmxDynamicQuadChannelFactory());
        }

        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
            // The predicate checks that the node is a Vm600Card slot holding an XmvDevice, which
            // makes the slot cast in the creator safe; the parameters cast, however, throws
            // InvalidCastException if the caller passes another parameter type.
            viewModelRegisterService.Register(ViewContextProvider.LayoutView,
                node => node is Slot<Vm600Card> card && card.Object is XmvDevice,
                (slot, parameters) => new XmvDeviceViewModel((Slot<Vm600Card>)slot, (DeviceViewModelCreatorParameters)parameters),
                1024);
            // This is the same pattern with the same 1024 value, but it matches slots whose card
            // object is an XmvsDevice and builds the matching view model.
            viewModelRegisterService.Register(ViewContextProvider.LayoutView,
                node => node is Slot<Vm600Card> card && card.Object is XmvsDevice,
                (slot, parameters) => new XmvsDeviceViewModel((Slot<Vm600Card>)slot, (DeviceViewModelCreatorParameters)parameters),
                1024);
        }

        private static void RegisterProcessingBlockFactories(IContainerProvider containerProvider)
        {
            // Eleven factories are registered: seven for single-channel kinds, three dual and one
            // quad journal bearing factory, all created directly with new.
            var channelAndProcessingFactoryService = containerProvider.Resolve<IChannelAndProcessingFactoryService>();
            channelAndProcessingFactoryService.RegisterFactory(new XmxShaftRelativeVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxCustomDynamicChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxCustomQuasiStaticChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxSpeedChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxBearingAbsoluteVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxAirGapChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxMagneticFluxChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxDualShaftRelativeVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxDualBearingAbsoluteVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxDualShaftAbsoluteVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new XmxQuadJournalBearingVibrationChannelFactory());
        }

        private static void RegisterDeviceInputChannelReferenceProvider(IContainerProvider containerProvider)
        {
            // Two providers are registered, one for general XMX input channels and one for tacho
            // input channels.
            var inputChannelReferenceService = containerProvider.Resolve<IInputChannelReferenceService>();
            inputChannelReferenceService.RegisterProvider(new XmxInputChannelReferenceProvider());
            inputChannelReferenceService.RegisterProvider(new XmxTachoInputChannelReferenceProvider());
        }

        private static void RegisterDataEntityFactories(IContainerProvider containerProvider)
        {
            // Six data entity factories are registered, for scalar amplitude, vector, phasor,
            // frequency line, filtered orbit and unfiltered orbit entities.
            var dataEntityFactoryService = containerProvider.Resolve<IDataEntityFactoryService>();
            dataEntityFactoryService.RegisterFactory(new XmxScalarAmplitudeDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new XmxVectorDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new XmxPhasorDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new XmxFrequencyLineDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new XmxFilteredOrbitDataEntityFactory());
            dataEntityFactoryService.RegisterFactory(new XmxUnfilteredOrbitDataEntityFactory());
        }

        private static void RegisterSystemTreeControlNodeFilterFactories(IContainerProvider containerProvider)
        {
            // A single filter factory is registered, which targets dual channels nested inside
            // quad channels in the system tree.
            var systemTreeControlNodeFilterFactoryService = containerProvider.Resolve<ISystemTreeControlNodeFilterFactoryService>();
            systemTreeControlNodeFilterFactoryService
                .RegisterFactory(new XmxDualChannelInQuadChannelSystemTreeControlNodeFilterFactory());
        }
    }

    /// <summary>
    /// Resolved under its own class name; callers ask IsApplicable first and only then read the
    /// groups and their rectifiers.
    /// </summary>
    public class XmxTimeDomainRectifiersGroupDefinitionProvider : ITimeDomainRectifiersGroupDefinitionProvider
    {
        /// <summary>
        /// This static table is shared by every instance, and each group key is read from the
        /// Definition.Group of its first rectifier. There are two groups: the TrueRms group maps to
        /// four rectifiers (Rms, ScaledPeak, ScaledPeakPeak, ScaledAverage) and the TruePeakPeak
        /// group maps to two (PeakPeak, ScaledPeak).
        /// </summary>
        private static readonly Dictionary<RectifierGroupDefinition, IEnumerable<Rectifier>> _rectifierGroupDefinitions = new()
        {
            {
                SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition.Group,
                [
                    SystemRectifierProvider.TimeDomain.TrueRms.Rms,
                    SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak,
                    SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak,
                    SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage,
                ]
            },
            {
                SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.Definition.Group,
                [
                    SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak,
                    SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak
                ]
            }
        };

        public bool IsApplicable(IDataEntityOwner dataEntityOwner)
        {
            // A type test, so only XmxStandardDynamicProcessing owners and types derived from it
            // get these groups; null and every other owner return false.
            return dataEntityOwner is XmxStandardDynamicProcessing;
        }

        public IEnumerable<RectifierGroupDefinition> GetRectifierGroups()
        {
            // Returns the dictionary's own key collection, so exactly the two group definitions
            // built into the table are reported.
            return _rectifierGroupDefinitions.Keys;
        }

        public IEnumerable<Rectifier> GetRectifiers(RectifierGroupDefinition rectifierGroup)
        {
            // A plain indexer lookup: for example, passing TruePeakPeak.PeakPeak.Definition.Group
            // yields PeakPeak and ScaledPeak. Any group outside the two keys throws
            // KeyNotFoundException, and null throws ArgumentNullException.
            return _rectifierGroupDefinitions[rectifierGroup];
        }
    }
}
