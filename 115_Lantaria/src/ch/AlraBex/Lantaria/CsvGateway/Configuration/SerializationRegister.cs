/*
 * Registers the gateway package's configuration upgrades, and the persistence definitions of its
 * gateway, processing block and data entity types, with the persistence manager singleton.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public static class SerializationRegister
    {
        public static void RegisterDefinitions()
        {
            // The upgrade list comes from SerializationVersionConversions, which holds only the
            // 1.0-to-1.1 conversion.
            ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(CsvGatewayPackageGlobalProvider.PackageId,
                SerializationVersionConversions.GetPackagesUpgrades());

            // Base types are registered before derived ones: data entity, then static, then scalar
            // and vector.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CsvGateway.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CsvGatewayProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CsvGatewayDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CsvGatewayStaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CsvGatewayScalarDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CsvGatewayVectorDataEntity.PersistanceDefinition);
        }
    }
}
