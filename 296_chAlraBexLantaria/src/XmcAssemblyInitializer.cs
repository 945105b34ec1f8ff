/*
 * Wires the Xmc assembly into the application at startup through the IAssemblyInitializer hook.
 * InitializeAssembly runs a fixed sequence of static registrations. The global provider, states,
 * configuration node types, validation messages and event definitions come first. The
 * configuration persistence definitions and protobuf subtypes follow, then the device
 * reader-writer, the network discovery factories and finally a frequency-domain measurement
 * qualifiers provider. Each step writes into shared registries, so calling InitializeAssembly
 * again repeats every registration.
 */
using ch.AlraBex.Lantaria.Xmc.Discovery;
namespace ch.AlraBex.Lantaria
{
    class XmcAssemblyInitializer : Initialization.IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            XmcGlobalProvider.Register();
            Xmc.XmcStatesDefinitionProvider.Initialize();
            Configuration.Xmc.XmcConfigurationNodeTypeProvider.Register();
            Configuration.Xmc.XmcValidationResultMessageProvider.Register();
			Configuration.Xmc.XmcEventDefinitionsProvider.Register();
            // Runs after XmcGlobalProvider.Register; RegisterDefinitions reads
            // XmcGlobalProvider.PackageId for its upgrade registration.
            Xmc.SerializationRegister.RegisterDefinitions();
            Xmc.ProtoSerializationRegister.RegisterSubTypes();
            Configuration.Xmc.V2.XmcV2DeviceConfiguration.RegisterVm600DeviceReaderWriter();
            // Identifier factories are registered for the device and the Xmcv and Xmcvs cards.
            // Provider factories cover the Xmcc, Xmcv and Xmcvs cards, and a single service
            // factory is registered for XmcCard.
            Configuration.Utils.Discovery.NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(
                                                                Common.Discovery.XmcDeviceNetworkNodeIdentifierFactory.Instance);
            Configuration.Utils.Discovery.NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(
                                                                XmcvCardNetworkNodeIdentifierFactory.Instance);
            Configuration.Utils.Discovery.NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(
                                                                XmcvsCardNetworkNodeIdentifierFactory.Instance);
            Configuration.Utils.Discovery.NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(
                                                                XmccCardNetworkNodeProviderFactory.Instance);
            Configuration.Utils.Discovery.NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(
                                                                XmcvCardNetworkNodeProviderFactory.Instance);
            Configuration.Utils.Discovery.NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(
                                                                XmcvsCardNetworkNodeProviderFactory.Instance);
            Configuration.Utils.Discovery.NetworkNodeServicesProvider.RegisterNetworkNodeServiceFactory(
                                                                XmcCardNetworkNodeServiceFactory.Instance);
            // The discovery factories are shared Instance singletons, but the qualifiers provider
            // is a new object created on each call.
            Common.Configuration.Measurements.FrequencyDomainMeasurementQualifiersProvider.RegisterProvider(
                    new Configuration.Xmc.XmcFrequencyDomainMeasurementQualifiersProvider());
        }
    }
}
