/*
 * Registers the Modbus package with the configuration persistence system held by the
 * ConfigurationPersistanceManager singleton. Version upgrade conversions for the package are
 * registered first. Next comes the persistence definition of each Modbus configuration element
 * type, and finally the two Modbus enums. The method takes no arguments and returns nothing, so
 * its whole effect lies in those shared registries.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Modbus {
    public static class SerializationRegister {
        public static void RegisterDefinitions() {
            // The conversions from SerializationVersionConversions.GetPackagesUpgrades are keyed
            // by ModbusGlobalProvider.PackageId. This ties them to the package as a whole rather
            // than to a single element type.
            ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(ModbusGlobalProvider.PackageId, SerializationVersionConversions.GetPackagesUpgrades());

            // Base types and their subtypes each register their own definition. Examples are
            // ModbusStateEntity with ModbusBooleanStateEntity, and ModbusDevice with its serial
            // and network variants.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusStateEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusBooleanStateEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusProcessingBlock.PersistanceDefinition);
            // Slot and SlotCollection are generic, and each closed type such as
            // Slot<ModbusProcessingBlock> has its own static PersistanceDefinition. Every element
            // type held in slots therefore needs its own Slot and SlotCollection registrations, as
            // processing blocks and states groups have here.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<ModbusProcessingBlock>.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<ModbusProcessingBlock>.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusStatesGroup.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<ModbusStatesGroup>.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<ModbusStatesGroup>.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusDevice.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SerialModbusDevice.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(NetworkModbusDevice.PersistanceDefinition);
            // The server, connection and interface types follow the same pattern, with the base
            // type and each serial, network or TCP variant registered one by one.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusServer.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusConnection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusInterface.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(NetworkModbusInterface.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SerialModbusInterface.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(NetworkModbusConnection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(NetworkModbusConnectionInfo.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SerialModbusConnection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SerialModbusServer.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(TcpModbusServer.PersistanceDefinition);
            // Enums are registered under a name. For ModbusDeviceMode, nameof yields the type name
            // and follows a rename. For SerialModbusEncoding a literal string is used, which
            // matches the type name but does not change if the type is renamed.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<ModbusDeviceMode>(nameof(ModbusDeviceMode));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<SerialModbusEncoding>("SerialModbusEncoding");
        }
    }
}
