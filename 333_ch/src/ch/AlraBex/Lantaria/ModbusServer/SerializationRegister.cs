using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	public static class SerializationRegister
	{
		public static void RegisterDefinitions()
		{
			ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(ModbusServerGlobalProvider.PackageId, PackageUpgrade.GetPackagesUpgrades());

			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ConfigurationNode.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusServer.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DataMapping.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(ModbusInterface.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(NetworkInterface.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SerialInterface.PersistanceDefinition);
		}
	}
}
