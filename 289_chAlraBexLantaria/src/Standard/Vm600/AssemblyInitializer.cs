/*
 * Registers the Vm600 standard assembly's device families (Mpc4g2, Rlc16, Cpu and the Xmc, Xmv and
 * Xmvs devices of the Xmx family) with shared registries and static registration points when
 * InitializeAssembly runs. That single public method first runs serialization, global-provider,
 * state, node-type and event registrations. It then fills registries for comparison-ignore
 * factories, input/output identifiers, discovery, IP address resolution, naming, device rules, bus
 * descriptors, monitoring sections, entity filters and DC-domain quantity providers. The class
 * keeps no fields; every effect lands in the registries it calls. Several later steps key entries
 * by device node types from Mpc4g2ConfigurationNodeTypeProvider,
 * Rlc16ConfigurationNodeTypeProvider and XmxConfigurationNodeTypeProvider, whose Register calls
 * run earlier in the same sequence.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;

using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;

using ch.AlraBex.Lantaria.Initialization;

using ch.AlraBex.Lantaria.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.EntityFilter;

using ch.AlraBex.Lantaria.States;

using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Cpu;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ch.AlraBex.Lantaria.Vm600.Events;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeviceRules;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Bus;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.DeviceRules;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Bus;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.DeviceRules;
using ch.AlraBex.Lantaria.Vm600.Serialization;
using ch.AlraBex.Lantaria.Vm600.Serialization.ProtoBuf;
using ch.AlraBex.Lantaria.Vm600.States;
using ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Bus;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ConfigurationComparison;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Factory.NamingFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

using Mpc4g2SpeedNamingFactory = ch.AlraBex.Lantaria.Configuration.Mpc4g2.SpeedNamingFactory;
using XmxSpeedNamingFactory = ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Factory.NamingFactory.SpeedNamingFactory;

namespace ch.AlraBex.Lantaria.Standard.Vm600
{
    /// <summary>
    /// Implements IAssemblyInitializer with no fields or constructor logic, so each registration
    /// below writes into state owned by the called registries and providers.
    /// </summary>
    class AssemblyInitializer: IAssemblyInitializer
    {
        /// <summary>
        /// Runs every registration step once, in a fixed order. Most steps call into process-wide
        /// singletons (Instance) or static registration methods. A second call repeats all of them,
        /// and how duplicates are handled is up to each registry.
        /// </summary>
        public void InitializeAssembly()
        {
            // Serialization registrations come first, in the file's own order: the general
            // definitions, then the protobuf subtypes.
            SerializationRegister.RegisterDefinitions();
            ProtoSerializationRegister.RegisterSubTypes();

            // Vm600 here binds to the namespace ch.AlraBex.Lantaria.Vm600 imported through the
            // using directives, not to the enclosing ch.AlraBex.Lantaria.Standard.Vm600, because
            // that namespace contains no GlobalProvider type.
            Vm600.GlobalProvider.Register();
            XmxGlobalProvider.Register();

            // State definitions are initialized for the Mpc4g2, Vm600 and Xmx families. Rlc16 has
            // no state provider call here.
            Mpc4g2StatesDefinitionProvider.Initialize();
            Vm600StatesDefinitionProvider.Initialize();
            XmxStatesDefinitionProvider.Initialize();

            // Node types for Mpc4g2 and Rlc16 are registered here and those for Xmx a few lines
            // below. The device node types they expose are used later as keys in
            // RegisterBusDescriptors and RegisterDiscoveryIpAddressResolver.
            Mpc4g2ConfigurationNodeTypeProvider.Register();
            Rlc16ConfigurationNodeTypeProvider.Register();

            // Event definitions are registered for Mpc4g2 and for Vm600 as a whole.
            Mpc4g2EventDefinitionsProvider.Register();
            Vm600EventDefinitionsProvider.Register();

            XmxConfigurationNodeTypeProvider.Register();

            // Seven comparison-ignore factories go into one shared ConfigurationComparisonManager.
            // The Mpc4g2 and Xmx families each supply All, Protection and Device variants, and Cpu
            // supplies one factory.
            ConfigurationComparisonManager.Instance.Register(new Mpc4g2AllConfigurationComparisonNodeToIgnoreFactory());
            ConfigurationComparisonManager.Instance.Register(new Mpc4g2ProtectionConfigurationComparisonNodeToIgnoreFactory());
            ConfigurationComparisonManager.Instance.Register(new Mpc4g2DeviceConfigurationComparisonNodeToIgnoreFactory());
            ConfigurationComparisonManager.Instance.Register(new CpuConfigurationComparisonNodeToIgnoreFactory());
            ConfigurationComparisonManager.Instance.Register(new XmxAllConfigurationComparisonNodeToIgnoreFactory());
            ConfigurationComparisonManager.Instance.Register(new XmxProtectionConfigurationComparisonNodeToIgnoreFactory());
            ConfigurationComparisonManager.Instance.Register(new XmxDeviceConfigurationComparisonNodeToIgnoreFactory());

            /* Register InputOutput identifier factories. */
            InputOutputIdentifierRegistry.Instance.Register(new Mpc4g2InputOutputIdentifierFactory());
            // Input/output identifier factories are registered only for Mpc4g2 and Xmx.
            InputOutputIdentifierRegistry.Instance.Register(new XmxInputOutputIdentifierFactory());
            /* Register all these devices discovery */
            RegisterDiscovery();
            /* register discoveryIpAddressResolver */
            RegisterDiscoveryIpAddressResolver();


            /* Register 4G2 and Xmx naming factories */
            RegisterNamingFactories();

            /* Registration of device rules */
            RegisterDeviceRules();

            /* register system and device bus descriptors */
            RegisterBusDescriptors();

            /* Register monitoring section factories and frequency domain measurement qualifiers providers. */
            RegisterMonitoringConfigurationAdapters();

            // Entity filters are added after the monitoring adapters, and the DC-domain quantity
            // providers are the last step of the sequence.
            RegisterEntityFilter();

            // Register provider to DcDomainParametersPhysicalQuantitiesProvider
            RegisterDcDomainParametersPhysicalQuantitiesProviders();
        }

        /// <summary>
        /// Adds one entity filter for Mpc4g2 and one for Xmx to the shared EntityFilterManager, in
        /// that order.
        /// </summary>
        private static void RegisterEntityFilter()
        {
            // Register Mpc4g2EntityFilter
            EntityFilterManager.Instance.Register(new Mpc4g2EntityFilter());
            // Register XmxEntityFilter
            EntityFilterManager.Instance.Register(new XmxEntityFilter());
        }

        /// <summary>
        /// Registers eighteen monitoring section factories, nine for Mpc4g2 Standard and nine for
        /// Mpc4g2 Sil. Both sets cover the same nine processing block kinds: shaft relative,
        /// combustion dynamics, bearing absolute vibration, dual bearing absolute, dual shaft
        /// absolute, dual shaft relative, air gap, magnetic flux and custom.
        /// </summary>
        private static void RegisterMonitoringConfigurationAdapters()
        {
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardAirGapProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2StandardCustomProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilShaftRelativeProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilAirGapProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilMagneticFluxProcessingBlockMonitoringSectionFactory());
            MonitoringSectionFactoryManager.RegisterFactory(new Mpc4g2SilCustomProcessingBlockMonitoringSectionFactory());
            // Frequency-domain measurement qualifier providers are registered for the Mpc4g2 and
            // Xmx families through a static registration point separate from the monitoring
            // section factories.
            FrequencyDomainMeasurementQualifiersProvider.RegisterProvider(new Mpc4g2FrequencyDomainMeasurementQualifiersProvider());
            FrequencyDomainMeasurementQualifiersProvider.RegisterProvider(new XmxFrequencyDomainMeasurementQualifiersProvider());
        }

        /// <summary>
        /// Registers two system descriptors keyed by rack node type (6U and 1U). The values are
        /// static descriptor members, so the registry holds those existing objects. It then
        /// registers six device descriptors, each a new instance paired with its device node type:
        /// Mpc4g2 Standard and Sil, Rlc16 Standard and Sil, Cpu and Xmx.
        /// </summary>
        private static void RegisterBusDescriptors()
        {
            /* register system defining characteristics */
            BusRegistry.Instance.RegisterSystem(ConfigurationNodeTypeProvider.Rack6U, Vm6006USystemDescriptor.Vm6006USystem);
            BusRegistry.Instance.RegisterSystem(ConfigurationNodeTypeProvider.Rack1U, Vm6001USystemDescriptor.Vm6001USystem);

            // Device keys come from the node-type providers. The Mpc4g2, Rlc16 and Xmx providers
            // are registered earlier in InitializeAssembly, while
            // CpuConfigurationNodeTypeProvider.CpuDevice is read without a Register call in this
            // class.
            BusRegistry.Instance.RegisterDevice(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardDevice, new Mpc4g2StandardBusDescriptor());
            BusRegistry.Instance.RegisterDevice(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilDevice, new Mpc4g2SilBusDescriptor());

            BusRegistry.Instance.RegisterDevice(Rlc16ConfigurationNodeTypeProvider.Rlc16StandardDevice, new Rlc16StandardBusDescriptor());
            BusRegistry.Instance.RegisterDevice(Rlc16ConfigurationNodeTypeProvider.Rlc16SilDevice, new Rlc16SilBusDescriptor());

            BusRegistry.Instance.RegisterDevice(CpuConfigurationNodeTypeProvider.CpuDevice, new CpuBusDescriptor());
            BusRegistry.Instance.RegisterDevice(XmxConfigurationNodeTypeProvider.XmxDevice, new XmxBusDescriptor());
        }

        /// <summary>
        /// Adds seven device rules to the shared DeviceRuleManager in a fixed order: Mpc4g2
        /// Standard and Sil, Rlc16 Standard and Sil, Cpu, then Xmv and Xmvs.
        /// </summary>
        private static void RegisterDeviceRules()
        {
            DeviceRuleManager.Instance.RegisterRule(new Mpc4g2StandardRule());
            DeviceRuleManager.Instance.RegisterRule(new Mpc4g2SilRule());

            DeviceRuleManager.Instance.RegisterRule(new Rlc16StandardRule());
            DeviceRuleManager.Instance.RegisterRule(new Rlc16SilRule());

            DeviceRuleManager.Instance.RegisterRule(new CpuDeviceRule());

            DeviceRuleManager.Instance.RegisterRule(new XmvRule());
            DeviceRuleManager.Instance.RegisterRule(new XmvsRule());
        }

        /// <summary>
        /// Registers discovery factories through three static providers: identifiers, node
        /// providers and node services. Each factory is passed as its shared Instance rather than
        /// newly constructed. The Mpc4g2 Sil, Mpc4g2 Standard and Cpu devices each register all
        /// three kinds. Rlc16 has no discovery registration here.
        /// </summary>
        private static void RegisterDiscovery()
        {
            NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(Mpc4g2SilNetworkNodeIdentifierFactory.Instance);
            NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(Mpc4g2SilNetworkNodeProviderFactory.Instance);
            NetworkNodeServicesProvider.RegisterNetworkNodeServiceFactory(Mpc4g2SilNetworkNodeServiceFactory.Instance);

            NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(Mpc4g2StandardNetworkNodeIdentifierFactory.Instance);
            NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(Mpc4g2StandardNetworkNodeProviderFactory.Instance);
            NetworkNodeServicesProvider.RegisterNetworkNodeServiceFactory(Mpc4g2StandardNetworkNodeServiceFactory.Instance);

            NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(CpuNetworkNodeIdentifierFactory.Instance);
            NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(CpuNetworkNodeProviderFactory.Instance);
            NetworkNodeServicesProvider.RegisterNetworkNodeServiceFactory(CpuNetworkNodeServiceFactory.Instance);

            // Xmc, Xmv and Xmvs each register only an identifier factory and a node provider
            // factory.
            NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(XmcDeviceNetworkNodeIdentifierFactory.Instance);
            NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(XmcDeviceNetworkNodeProviderFactory.Instance);

            NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(XmvDeviceNetworkNodeIdentifierFactory.Instance);
            NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(XmvDeviceNetworkNodeProviderFactory.Instance);

            NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(XmvsDeviceNetworkNodeIdentifierFactory.Instance);
            NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(XmvsDeviceNetworkNodeProviderFactory.Instance);

            // A single Xmx device service factory is the one service factory registered after the
            // three Xmx-family devices.
            NetworkNodeServicesProvider.RegisterNetworkNodeServiceFactory(XmxDeviceNetworkNodeServiceFactory.Instance);
        }

        /// <summary>
        /// Maps six device node types to resolver factories. Each registration stores a lambda
        /// rather than a built resolver, so every call of the stored delegate constructs a new
        /// DiscoveryIpAddressResolver and a new network node provider. Each resolver gets three
        /// things: TryResolveService bound to that fresh provider, a function turning a string
        /// serial number into the device's own network node identifier, and the
        /// SysConfigUdpServiceType of the device's network node class.
        /// </summary>
        private static void RegisterDiscoveryIpAddressResolver()
        {
            // For example, invoking the Mpc4g2 Sil delegate yields a resolver whose identifier
            // function maps a serial number s to new Mpc4g2SilNetworkNodeIdentifier(s). Its
            // service lookups use the TryResolveService method of the Mpc4g2SilNetworkNodeProvider
            // created for that resolver.
            DiscoveryIpAddressResolverFactory.RegisterDiscoveryIpAddressResolver(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilDevice,
                () => new DiscoveryIpAddressResolver<string, Mpc4g2SilNetworkNodeService>(
                    (new Mpc4g2SilNetworkNodeProvider()).TryResolveService<Mpc4g2SilNetworkNodeService>,
                    serialNumber => new Mpc4g2SilNetworkNodeIdentifier(serialNumber),
                    Mpc4g2SilNetworkNode.SysConfigUdpServiceType
                ));

            DiscoveryIpAddressResolverFactory.RegisterDiscoveryIpAddressResolver(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardDevice,
                () => new DiscoveryIpAddressResolver<string, Mpc4g2StandardNetworkNodeService>(
                    (new Mpc4g2StandardNetworkNodeProvider()).TryResolveService<Mpc4g2StandardNetworkNodeService>,
                    serialNumber => new Mpc4g2StandardNetworkNodeIdentifier(serialNumber),
                    Mpc4g2StandardNetworkNode.SysConfigUdpServiceType
                ));

            DiscoveryIpAddressResolverFactory.RegisterDiscoveryIpAddressResolver(CpuConfigurationNodeTypeProvider.CpuDevice,
                () => new DiscoveryIpAddressResolver<string, CpuNetworkNodeService>(
                    (new CpuNetworkNodeProvider()).TryResolveService<CpuNetworkNodeService>,
                    serialNumber => new CpuNetworkNodeIdentifier(serialNumber),
                    CpuNetworkNode.SysConfigUdpServiceType
                ));

            // The Xmc, Xmv and Xmvs resolvers differ only in provider and identifier types. All
            // three resolve XmxDeviceNetworkNodeService and use
            // XmxDeviceNetworkNode.SysConfigUdpServiceType.
            DiscoveryIpAddressResolverFactory.RegisterDiscoveryIpAddressResolver(XmxConfigurationNodeTypeProvider.XmcDevice,
                () => new DiscoveryIpAddressResolver<string, XmxDeviceNetworkNodeService>(
                    (new XmcDeviceNetworkNodeProvider()).TryResolveService<XmxDeviceNetworkNodeService>,
                    serialNumber => new XmcDeviceNetworkNodeIdentifier(serialNumber),
                    XmxDeviceNetworkNode.SysConfigUdpServiceType
                ));

            DiscoveryIpAddressResolverFactory.RegisterDiscoveryIpAddressResolver(XmxConfigurationNodeTypeProvider.XmvDevice,
                () => new DiscoveryIpAddressResolver<string, XmxDeviceNetworkNodeService>(
                    (new XmvDeviceNetworkNodeProvider()).TryResolveService<XmxDeviceNetworkNodeService>,
                    serialNumber => new XmvDeviceNetworkNodeIdentifier(serialNumber),
                    XmxDeviceNetworkNode.SysConfigUdpServiceType
                ));

            DiscoveryIpAddressResolverFactory.RegisterDiscoveryIpAddressResolver(XmxConfigurationNodeTypeProvider.XmvsDevice,
                () => new DiscoveryIpAddressResolver<string, XmxDeviceNetworkNodeService>(
                    (new XmvsDeviceNetworkNodeProvider()).TryResolveService<XmxDeviceNetworkNodeService>,
                    serialNumber => new XmvsDeviceNetworkNodeIdentifier(serialNumber),
                    XmxDeviceNetworkNode.SysConfigUdpServiceType
                ));
        }

        /// <summary>
        /// Registers the Mpc4g2 naming factories first, then the Xmx ones, all with the same static
        /// DataEntityNamingFactoryFactory.
        /// </summary>
        private void RegisterNamingFactories()
        {
            RegisterMpc4g2NamingFactories();
            RegisterXmxNamingFactories();
        }

        /// <summary>
        /// Adds nineteen data entity naming factories for Mpc4g2, each a new instance. They cover
        /// air gap, speed, position, quasi-static and dual quasi-static values, shaft axial
        /// position, shaft eccentricity, and rotor, differential, housing and dual rotor expansion
        /// variants.
        /// </summary>
        private void RegisterMpc4g2NamingFactories()
        {
            DataEntityNamingFactoryFactory.RegisterFactory(new AirGapNamingFactory());
            // Mpc4g2SpeedNamingFactory is the alias for
            // ch.AlraBex.Lantaria.Configuration.Mpc4g2.SpeedNamingFactory. The file also imports a
            // second class named SpeedNamingFactory through the Xmx NamingFactory namespace, so
            // both are referred to by alias to keep the name unambiguous.
            DataEntityNamingFactoryFactory.RegisterFactory(new Mpc4g2SpeedNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new PositionNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new QuasiStaticPressureNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new QuasiStaticTemperatureNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new ShaftAxialPositionShaftEndNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new ShaftEccentricityNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new ShaftAxialPositionCollarNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DualShaftAxialPositionNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new RotorPositionCollarNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DifferentialExpansionCollarNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new RotorExpansionCollarNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new HousingExpansionNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DifferentialExpansionPendulumNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new RotorExpansionPendulumNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DualRotorExpansionCollarNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DualRotorExpansionSingleTaperNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DualRotorExpansionDualTaperNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new DualQuasiStaticNamingFactory());
        }

        /// <summary>
        /// Adds the two Xmx naming factories: the Xmx speed naming factory and the speed processing
        /// block DC data entity naming factory.
        /// </summary>
        private void RegisterXmxNamingFactories()
        {
            // XmxSpeedNamingFactory is the alias for the SpeedNamingFactory in the Xmx
            // NamingFactory namespace, distinct from the Mpc4g2 one registered above.
            DataEntityNamingFactoryFactory.RegisterFactory(new XmxSpeedNamingFactory());
            DataEntityNamingFactoryFactory.RegisterFactory(new SpeedProcessingBlockDcDataEntityNamingFactory());
        }

        /// <summary>
        /// Registers the only DC-domain physical quantity provider in this class, the one for the
        /// Xmx speed processing block, with the shared DcDomainParametersPhysicalQuantitiesProvider
        /// instance.
        /// </summary>
        private static void RegisterDcDomainParametersPhysicalQuantitiesProviders()
        {
            DcDomainParametersPhysicalQuantitiesProvider.Instance.RegisterProvider(new XmxSpeedProcessingBlockDcDomainParametersPhysicalQuantitiesProvider());
        }
    }
}
