/*
 * Registers Modbus persistence with the shared ConfigurationPersistanceManager. This covers the
 * package upgrades for the Modbus package id, persistence definitions for the entity, the
 * processing block and three server types, and four Modbus enums under string names.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Modbus
{
    public static class SerializationRegister
    {
        public static void RegisterDefinitions()
        {
            // The upgrade conversions are keyed by ModbusGlobalProvider.PackageId.
            ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(ModbusGlobalProvider.PackageId, SerializationVersionConversions.GetPackagesUpgrades());

            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusServer.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SerialModbusServer.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(TcpModbusServer.PersistanceDefinition);

            // Each enum is registered under a literal string equal to its type name, so renaming
            // the type does not change the registered name.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<ModbusFunction>("ModbusFunction");
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<ModbusType>("ModbusType");
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<ModbusSwapping>("ModbusSwapping");
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<SerialModbusEncoding>("SerialModbusEncoding");
        }
    }
}
