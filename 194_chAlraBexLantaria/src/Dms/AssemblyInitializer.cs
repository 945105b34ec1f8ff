/*
 * Runs the DMS package's start-up registration from the single entry point InitializeAssembly, in
 * a fixed order. It covers global and state definitions, configuration node types, validation
 * messages, event definitions and serialization definitions. It then registers network node
 * factories for the base module and its Xtran, Xstat and Xmsi variants, a frequency-domain
 * measurement qualifier provider, and the configuration comparison ignore factory.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Comparison;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xtran.ProcessingBlocks;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Dms;

internal class AssemblyInitializer : IAssemblyInitializer
{
    #region Other Methods

    public void InitializeAssembly()
    {
        // DmsGlobalProvider.Register has an empty body; calling it still triggers the class's
        // static constructor, so its resource providers are registered before anything else here
        // runs.
        DmsGlobalProvider.Register();
        DmsStatesDefinitionProvider.Initialize();

        DmsConfigurationNodeTypeProvider.Register();
        DmsValidationResultMessageProvider.Register();
        DmsEventDefinitionsProvider.Register();

        SerializationRegister.RegisterDefinitions();
        ProtoSerializationRegister.RegisterSubTypes();

        // register the network node identifier factories

        NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(DmsNetworkNodeIdentifierFactory.Instance);
        // Identifier and provider factories are registered once per device variant (base, Xtran,
        // Xstat, Xmsi), while only the base module registers a service factory.
        NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(DmsXtranNetworkNodeIdentifierFactory.Instance);
        NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(DmsXstatNetworkNodeIdentifierFactory.Instance);
        NetworkNodeIdentifiersProvider.RegisterNetworkNodeIdentifierFactory(DmsXmsiNetworkNodeIdentifierFactory.Instance);

        NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(DmsNetworkNodeProviderFactory.Instance);
        NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(DmsXtranNetworkNodeProviderFactory.Instance);
        NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(DmsXstatNetworkNodeProviderFactory.Instance);
        NetworkNodeProvidersProvider.RegisterNetworkNodeProviderFactory(DmsXmsiNetworkNodeProviderFactory.Instance);

        NetworkNodeServicesProvider.RegisterNetworkNodeServiceFactory(DmsNetworkNodeServiceFactory.Instance);

        FrequencyDomainMeasurementQualifiersProvider.RegisterProvider(new DmsXtranFrequencyDomainMeasurementQualifiersProvider());

        // Adds the factory that excludes spectral compression, output characteristics and
        // processing blocks when DMS module configurations are compared.
        ConfigurationComparisonManager.Instance.Register(new DmsConfigurationComparisonNodeToIgnoreFactory());
    }

    #endregion Other Methods
}
