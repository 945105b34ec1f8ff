/*
 * Registers this package with the shared configuration persistence manager. It first adds the
 * version upgrades for the package's id. It then adds the persistence definitions of its
 * processing block, data entity and variable types to the element definition registry.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.BasicMath
{
    public static class SerializationRegister
    {
        #region Public Methods

        /// <summary>
        /// Registers the serialization definitions for the configuration objects.
        /// </summary>
        public static void RegisterDefinitions()
        {
            // Upgrades are keyed by GlobalProvider.PackageId. The conversion list comes from
            // SerializationVersionConversions.GetPackagesUpgrades, evaluated at this call.
            ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(GlobalProvider.PackageId, SerializationVersionConversions.GetPackagesUpgrades());

            //Hardware
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ProcessingBlock.PersistanceDefinition);

            //DataEntities
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ScalarDataEntity.PersistanceDefinition);

            //Items
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ScalarVariable.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(StaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(VectorVariable.PersistanceDefinition);

            //Base Definitions
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(StaticVariable.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(StaticDataEntity.PersistanceDefinition);
            // The base types StaticVariable and the BasicMath DataEntity each register their own
            // PersistanceDefinition as well, next to the derived types above.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Configuration.BasicMath.DataEntity.PersistanceDefinition);
        }
        #endregion 
    }
}
