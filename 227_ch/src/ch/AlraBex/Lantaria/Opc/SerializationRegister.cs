/*
 * Registers the OPC package with the persistence manager singleton. It adds the package's version
 * upgrades, keyed by its package id, then persistence definitions for each OPC element type and
 * the read-mode enum.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.Opc;

public static class SerializationRegister
{
    public static void RegisterDefinitions()
    {
        // Upgrades are keyed by OpcGlobalProvider.PackageId, so reading that field also triggers
        // OpcGlobalProvider's static constructor.
        ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(
            OpcGlobalProvider.PackageId,
            SerializationVersionConversions.GetPackagesUpgrades());

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(OpcDevice.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(OpcProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(OpcDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(OpcScalarComponent.PersistanceDefinition);
        // Each closed generic type has its own static PersistanceDefinition, so Slot and
        // SlotCollection of OpcProcessingBlock are registered separately.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Lantaria.Common.Configuration.Slots.Slot<OpcProcessingBlock>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Lantaria.Common.Configuration.Slots.SlotCollection<OpcProcessingBlock>.PersistanceDefinition);
        // The enum is registered under this exact name string, so changing it changes the key the
        // registry holds.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<OpcReadMode>("ch.AlraBex.Configuration.Opc.OpcReadMode");
    }
}
