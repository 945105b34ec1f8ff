/*
 * Plugs the VM600 configurator into a Prism-based host as a module. In RegisterTypes it adds rack
 * and card exporters, the rack importer, a configuration hook and a rectifier-group service to the
 * container, most under names taken from their class names. Prism then calls OnInitialized, which
 * resolves shared services and registers view-model creators, measurement container factories, the
 * rack importer and the CPU status and comparer factories. Each view-model creator is a pair: a
 * predicate that picks configuration nodes and a lambda that builds a view model for them in one
 * view context.
 */
using Prism.Ioc;
using Prism.Modularity;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.Measurements;
using ch.AlraBex.Lantaria.Configurators.Common.Measurements.Factories;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard;
using ch.AlraBex.Lantaria.Configurators.Vm600.SystemTreeNodeProvider;
using ch.AlraBex.Lantaria.Configurators.Vm600.Export;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.PropertiesView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.RawBus;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.TachoBus;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements.FilteredOrbit;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements.UnfilteredOrbit;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView.SplitView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.SystemStatus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Lantaria.Configurators.Common;
using Lantaria.Configurators.Common.Measurements.Factories;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Prism module entry point, whose two IModule methods are called by the host in turn: first
    /// RegisterTypes, then OnInitialized.
    /// </summary>
    public class Vm600Module : IModule
    {
        /// <summary>
        /// Several types are registered against the same interface, so each gets a distinct name
        /// built with nameof, which lets them sit side by side in the container. Renaming a class
        /// changes its key, and any lookup that uses nameof on the same class follows along.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The node provider is registered under its own class name, so a lookup for it must
            // use that same name.
            containerRegistry.Register<ISystemTreeNodeProvider, Vm600SystemTreeNodeProvider>(nameof(Vm600SystemTreeNodeProvider));

            // Four IObjectExporter registrations share one interface and are told apart only by
            // name: the 6U rack, the 1U rack, slot cards and relays.
            containerRegistry.Register<IObjectExporter, Vm600Rack6UObjectExporter>(nameof(Vm600Rack6UObjectExporter));
            containerRegistry.Register<IObjectExporter, Vm600Rack1UObjectExporter>(nameof(Vm600Rack1UObjectExporter));
            containerRegistry.Register<IObjectExporter, SlotVm600CardObjectExporter>(nameof(SlotVm600CardObjectExporter));
            containerRegistry.Register<IObjectExporter, Vm600RelayObjectExporter>(nameof(Vm600RelayObjectExporter));

            // RegisterConfigurationNodeImporters looks this importer up again by the same nameof
            // key; if the two keys ever differ, that Resolve cannot find this registration.
            containerRegistry.Register<IConfigurationNodeImporter, Vm600RackImporter>(nameof(Vm600RackImporter));
            // RegisterInstance builds the hook once, here, so every resolution under this name
            // returns that same object instead of a new one.
            containerRegistry.RegisterInstance<IConfigurationHook>(new Vm600ConfigurationHook(), nameof(Vm600ConfigurationHook));
            // Registered as a singleton with no name; RegisterViewModels asks for it wrapped in
            // Lazy, so the instance is only created when a time-domain view model first reads
            // Value.
            containerRegistry.RegisterSingleton<ITimeDomainRectifiersGroupDefinitionProviderService, TimeDomainRectifiersGroupDefinitionProviderService>();
        }
        /// <summary>
        /// Works only with what the container already holds. Services this class does not register,
        /// such as the view-model register and the factory services, must be resolvable when this
        /// runs.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            RegisterViewModels(containerProvider);
            RegisterMeasurementNodeFactories(containerProvider);
            RegisterConfigurationNodeImporters(containerProvider);
            // The CPU status observer factory and the comparer factory are created with new rather
            // than through the container, so they receive no injected dependencies.
            containerProvider.Resolve<IDeviceStatusObserverFactoryService>().RegisterFactory(new Cpu.StatusObserver.CpuDeviceStatusObserverFactory());
            containerProvider.Resolve<IDeviceConfigurationComparerService>().RegisterFactory(new CpuDeviceConfigurationComparerFactory());
        }

        /// <summary>
        /// Adds one factory per measurement kind to the shared MeasurementNodeFactoryFactory:
        /// frequency, time and DC domain, filtered orbit and unfiltered orbit.
        /// </summary>
        private static void RegisterMeasurementNodeFactories(IContainerProvider containerProvider)
        {
            MeasurementNodeFactoryFactory measurementNodeFactoryFactory =
                containerProvider.Resolve<MeasurementNodeFactoryFactory>();
            measurementNodeFactoryFactory.RegisterFactory(new FrequencyDomainMeasurementContainerFactory());
            measurementNodeFactoryFactory.RegisterFactory(new TimeDomainMeasurementContainerFactory());
            measurementNodeFactoryFactory.RegisterFactory(new DcDomainMeasurementContainerFactory());
            measurementNodeFactoryFactory.RegisterFactory(new FilteredOrbitMeasurementContainerFactory());
            measurementNodeFactoryFactory.RegisterFactory(new UnfilteredOrbitMeasurementContainerFactory());
        }

        private static void RegisterConfigurationNodeImporters(IContainerProvider containerProvider)
        {
            // Register (not RegisterSingleton) makes this registration transient, so this
            // particular instance is the one handed to the provider; a later Resolve under the
            // same name would give a separate object.
            IConfigurationNodeImporter rackImporter = containerProvider.Resolve<IConfigurationNodeImporter>(nameof(Vm600RackImporter));
            IConfigurationNodeImporterProvider configurationNodeImporterProvider =
                containerProvider.Resolve<IConfigurationNodeImporterProvider>();
            configurationNodeImporterProvider.RegisterConfigurationNodeImporter(rackImporter);
        }

#pragma warning disable AvoidLongMethod
        /// <summary>
        /// Each Register call links a view context, a predicate on the node and a creator lambda.
        /// The creator casts the node and parameters to the types its predicate and context imply,
        /// so a predicate and its cast must be changed together or an InvalidCastException follows.
        /// The services resolved below are captured by the lambdas, so every view model built later
        /// shares these same instances.
        /// </summary>
        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            // Parameters
            var applicationEnvironmentService = containerProvider.Resolve<IApplicationEnvironmentService>();
            // Resolved once here, not inside each lambda, so creating a view model does not go
            // back to the container.
            var dialogService = containerProvider.Resolve<IDialogService>();
            var waitIndicatorService = containerProvider.Resolve<IWaitIndicatorService>();
            var hardwareDeviceRegisterService = containerProvider.Resolve<IHardwareDeviceRegisterService>();
            var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
            // Resolved as Lazy so the rectifier-group service is built only on first use inside
            // the time-domain creator, not while modules are still initializing.
            var timeDomainRectifiersGroupDefinitionProviderServiceLazy =
                containerProvider.Resolve<Lazy<ITimeDomainRectifiersGroupDefinitionProviderService>>();

            // Wizards
            viewModelRegisterService.Register(
                ViewContextProvider.DeviceSignatureView,
                node => node is Mpc4g2SilDevice mpc4g2SilDevice && mpc4g2SilDevice.IsActive,
                (node, parameters) =>
                    new Mpc4g2SilDeviceSignatureViewModel((DeviceSignatureViewModelParameters)parameters, dialogService, waitIndicatorService));

            // System system status
            viewModelRegisterService.Register(
                ViewContextProvider.SystemStatusView,
                node => node is Vm600Rack1U,
                (a, parameters) =>
                    new Vm600Rack1USystemStatusViewModel((SystemStatusViewModelParameters)parameters));
            // The 6U rack gets its own status view model; both rack creators use a hard cast to
            // SystemStatusViewModelParameters, so a caller passing another parameter type gets an
            // InvalidCastException.
            viewModelRegisterService.Register(
                ViewContextProvider.SystemStatusView,
                node => node is Vm600Rack6U,
                (a, parameters) =>
                    new Vm600Rack6USystemStatusViewModel((SystemStatusViewModelParameters)parameters));

            // Empty slot
            viewModelRegisterService.Register(
                ViewContextProvider.LayoutView,
                node => node is Slot<Vm600Card> { IsSlotEmpty: true },
                (slot, parameters) => new EmptySlotDeviceViewModel((Slot<Vm600Card>)slot, (DeviceViewModelCreatorParameters)parameters));

            // Properties
            viewModelRegisterService.Register(
                ViewContextProvider.PropertiesView,
                node => ((IConfigurationNode)node)?.FindClosestParentOfType<Vm600Rack>(ConfigurationView.Hardware) != null,
                (node, a) => new Vm600ViewModel(
                    ((IConfigurationNode)node)?.FindClosestParentOfType<Vm600Rack>(ConfigurationView.Hardware)));

            // The 6U layout view model also receives the dialog and hardware device register
            // services, while the 1U one below gets only the application environment service.
            viewModelRegisterService.Register(
                ViewContextProvider.LayoutView,
                node => node is Vm600Rack6U,
                (node, parameters) =>
                    new Vm600Rack6USystemLayoutViewModel((Vm600Rack6U)node, (SystemLayoutViewModelCreatorParameters)parameters, applicationEnvironmentService,
                        dialogService, hardwareDeviceRegisterService));
            // Same LayoutView context as the empty-slot creator above, but its predicate only
            // accepts Vm600Rack1U nodes, so a Slot node never reaches this creator.
            viewModelRegisterService.Register(
                ViewContextProvider.LayoutView,
                node => node is Vm600Rack1U,
                (node, parameters) =>
                    new Vm600Rack1USystemLayoutViewModel((Vm600Rack1U)node, (SystemLayoutViewModelCreatorParameters)parameters, applicationEnvironmentService));

            // Uses as instead of a cast, so parameters of another type reach the constructor as
            // null rather than throwing here.
            viewModelRegisterService.Register(
                ViewContextProvider.ReducedLayoutView,
                node => node is Vm600Rack6U,
                (node, parameters) => new Vm600Rack6USystemLayoutSplitViewModel((Vm600Rack6U)node,
                        parameters as SplitViewModelCreatorParameters));

            // Same pattern as the 6U split view: the node is cast, while the parameters are
            // converted with as and may arrive as null.
            viewModelRegisterService.Register(
                ViewContextProvider.ReducedLayoutView,
                node => node is Vm600Rack1U,
                (node, parameters) =>
                    new Vm600Rack1USystemLayoutSplitViewModel((Vm600Rack1U)node, parameters as SplitViewModelCreatorParameters));

            // The bus view model receives the view-model register service itself, so it can look
            // up view models registered through it, such as the line creators below.
            viewModelRegisterService.Register(
                ViewContextProvider.BusView,
                node => node is Vm600Rack6U,
                (node, parameters) =>
                    new Vm600Rack6USystemBusViewModel((Vm600Rack6U)node, (SystemLayoutViewModelCreatorParameters)parameters, applicationEnvironmentService,
                        dialogService, hardwareDeviceRegisterService, viewModelRegisterService));
            // Same as the 6U bus view, without the hardware device register service.
            viewModelRegisterService.Register(
                ViewContextProvider.BusView,
                node => node is Vm600Rack1U,
                (node, parameters) =>
                    new Vm600Rack1USystemBusViewModel((Vm600Rack1U)node, (SystemLayoutViewModelCreatorParameters)parameters, applicationEnvironmentService,
                        dialogService, viewModelRegisterService));

            // The predicate narrows this line creator to OC bus usages.
            viewModelRegisterService.Register(
                ViewContextProvider.LineView,
                node =>
                {
                    // Nodes that are not a SystemBusUsage return false, so the descriptor is only
                    // read for bus usages.
                    if (node is SystemBusUsage busUsage)
                    {
                        return busUsage.Descriptor.BusType == BusType.OcBus;
                    }

                    return false;
                },
                (node, parameters) => new OcBusLineViewModel((SystemBusUsage)node, dialogService,
                    ((LineViewModelCreatorParameter)parameters).IsMonitoringOnlyMode));

            // Same shape as the OC creator with RawBus; since the three LineView predicates test
            // different BusType values, a bus usage matches at most one of them.
            viewModelRegisterService.Register(
                ViewContextProvider.LineView,
                node =>
                {
                    if (node is SystemBusUsage busUsage)
                    {
                        return busUsage.Descriptor.BusType == BusType.RawBus;
                    }

                    return false;
                },
                (node, parameters) => new RawBusLineViewModel((SystemBusUsage)node, dialogService,
                    ((LineViewModelCreatorParameter)parameters).IsMonitoringOnlyMode));

            // Unlike the OC and raw bus creators, the tacho line view model gets no dialog
            // service, only the monitoring-only flag.
            viewModelRegisterService.Register(
                ViewContextProvider.LineView,
                node =>
                {
                    if (node is SystemBusUsage busUsage)
                    {
                        return busUsage.Descriptor.BusType == BusType.TachoDataBus;
                    }

                    return false;
                },
                (node, parameters) => new TachoBusLineViewModel((SystemBusUsage)node, ((LineViewModelCreatorParameter)parameters).IsMonitoringOnlyMode));

            // Detail creators match a MeasurementContainer by comparing the Identifier inside its
            // MeasurementTypeIdentifier with the constant from MeasurementTypeIdentifierProvider
            // using Equals. Reading Value here builds the rectifier-group singleton on the first
            // time-domain view.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementContainer measurementContainer &&
                            measurementContainer.MeasurementTypeIdentifier.Identifier.Equals(MeasurementTypeIdentifierProvider.TimeDomainIdentifier.Identifier),
                (node, parameters) =>
                        new TimeDomainViewModel((MeasurementContainer)node, (MeasurementViewModelParameters)parameters,
                            timeDomainRectifiersGroupDefinitionProviderServiceLazy.Value));

            // Frequency-domain containers need only the identifier match; their view model takes
            // no extra services.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementContainer measurementContainer &&
                            measurementContainer.MeasurementTypeIdentifier.Identifier.Equals(MeasurementTypeIdentifierProvider.FrequencyDomainIdentifier.Identifier),
                (node, parameters) => new FrequencyDomainViewModel((MeasurementContainer)node, (MeasurementViewModelParameters)parameters));

            // All three conditions must hold. For example, a DC-domain container whose parent is
            // not an IDataEntityDcDomainOwner, or whose data entity has parameters of another
            // kind, does not match this creator.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementContainer measurementContainer &&
                            measurementContainer.MeasurementTypeIdentifier.Identifier.Equals(MeasurementTypeIdentifierProvider.DcDomainIdentifier.Identifier) &&
                            measurementContainer.Parent is IDataEntityDcDomainOwner &&
                            measurementContainer.DataEntity is IDomainStaticDataEntity { DomainParameters: DcDomainParameters },
                (node, parameters) => new DcDomainViewModel((MeasurementContainer)node, (MeasurementViewModelParameters)parameters,
                        viewModelRegisterService));

            // Matches plain DC-domain parameters, not the mid-range kind. It also requires that
            // the owning data entity has an input provider, that no ancestor owner is an
            // IProcessingBlockWithDifferentAcDcPhysicalQuantities, and that the physical quantity
            // equals the input channel's.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is DcDomainParameters dcDomainParameters &&
                        dcDomainParameters is not DcDomainWithMidRangeParameters &&
                        dcDomainParameters.Parent is IDomainStaticDataEntityWithInputProvider domainStaticDataEntity &&
                        domainStaticDataEntity
                            .FindClosestParentOwnerOfType<IProcessingBlockWithDifferentAcDcPhysicalQuantities>() == null &&
                        dcDomainParameters.PhysicalQuantity.Equals(domainStaticDataEntity.InputProvider.InputChannel.PhysicalQuantity),
                (node, parameters) => new DcDomainWithOffsetViewModel((DcDomainParameters)node, (MeasurementViewModelParameters)parameters));

            // Mid-range parameters match only when their physical quantity is Gap; mid-range
            // parameters with any other quantity match neither this creator nor the one above.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is DcDomainWithMidRangeParameters dcDomainWithMidRangeParameters &&
                        SystemUnitsProvider.PhysicalQuantities.Gap.Equals(dcDomainWithMidRangeParameters.PhysicalQuantity),
                (node, parameters) => new DcDomainWithMidRangeViewModel((DcDomainWithMidRangeParameters)node, (MeasurementViewModelParameters)parameters));

            // The orbit creators ignore the parameters argument and build the view model from the
            // container alone.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementContainer measurementContainer &&
                        measurementContainer.MeasurementTypeIdentifier.Identifier.Equals(
                            MeasurementTypeIdentifierProvider.FilteredOrbitMeasurementIdentifier.Identifier),
                (node, a) => new FilteredOrbitViewModel((MeasurementContainer)node));

            // Same as the filtered orbit creator, keyed on the unfiltered orbit identifier.
            viewModelRegisterService.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementContainer measurementContainer &&
                        measurementContainer.MeasurementTypeIdentifier.Identifier.Equals(
                            MeasurementTypeIdentifierProvider.UnfilteredOrbitMeasurementIdentifier.Identifier),
                (node, a) => new UnfilteredOrbitViewModel((MeasurementContainer)node));
        }
#pragma warning restore AvoidLongMethod
    }
}
