/*
 * Registers the generic package with the persistence manager singleton: first its upgrade entry,
 * then the persistence definition of each generic element type, so that these elements can be
 * stored and loaded. Reading PackageId also runs the static constructor of
 * GenericPackageGlobalProvider, so its resource providers are registered as a side effect.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Generic
{
    public static class SerializationRegister
    {
        public static void RegisterDefinitions() 
        {
            // The package upgrade entry is registered before any definition, keyed by the
            // package's fixed identifier.
            ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(GenericPackageGlobalProvider.PackageId, null);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericDevice.PersistanceDefinition);
            // The base processing block definition comes before the blocks whose definitions chain
            // to it.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericChannelProcessingBlock.PersistanceDefinition);
            // Reading this field runs the shaft-relative block's static initializer, which itself
            // reads GenericProcessingBlock.PersistanceDefinition; that definition is already
            // registered above, as is the channel block type its X and Y references use.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericShaftRelativeProcessingBlock.PersistanceDefinition);
            // The data entity definitions follow the block definitions, starting with the generic
            // entity and its static and dynamic variants.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericStaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericScalarDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericVectorDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericFrequencyLineDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericPhasorDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericCartesianPairDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericShaftCenterlineDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericDynamicDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericWaveformDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericSpectrumDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericOrbitDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericFullSpectrumDataEntity.PersistanceDefinition);
            // Each definition is registered exactly once in this sequence, and the filtered orbit
            // entity comes last.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(GenericFilteredOrbitDataEntity.PersistanceDefinition);
        }
    }
}
