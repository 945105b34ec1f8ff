using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Standard.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;
using ch.AlraBex.Lantaria.FileStorageSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// Registers the persistence definitions and package upgrades for the VM600 connector
/// configurations so saved connector settings can be read back.
/// </summary>
internal static class SerializationDefinitions
{
	public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Serialization";

	public const string SUB_DATA_INTERFACE_ELEMENT_NAME = "Vm600SubSystemDevicesDataInterface";

	/// <summary>
	/// Registers the VM600 package upgrades and connector definitions, and must run before any of
	/// these configurations is loaded from storage. Most definitions go into both the global
	/// registry and the settings store registry, because each registry only resolves elements
	/// registered with it. The Cpu manual, Xmx, Xmc, Xmv and Xmvs definitions are registered only
	/// in the global registry, so the settings store cannot read those elements back.
	/// </summary>
	public static void RegisterDefinitions()
	{
		// Upgrades are registered first so that older saved packages can be converted before their
		// elements are resolved.
		PersistanceManager.UpgradeManager.RegisterPackageUpgrade(DataInterfaceSerializationVersionConversions.Vm600DataInterfaceSVC.PackageId, DataInterfaceSerializationVersionConversions.Vm600DataInterfaceSVC.GetPackagesUpgrades());
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Vm600DataInterfaceConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Vm600DataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DataInterfaceConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDataInterfaceConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDataInterfaceConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(CpuConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(CpuDiscoveredConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(CpuManualConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(CpuConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(CpuDiscoveredConnectorConfiguration.PersistanceDefinition);
		SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(CpuManualConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmxDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmxManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmvManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmvDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmvsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
		PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmvsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
	}
}
