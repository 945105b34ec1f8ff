using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Belrevia;

namespace ch.AlraBex.Lantaria.Belrevia
{
	/// <summary>
	/// Global manager for configuration serialization.
	/// </summary>
	public static class SerializationRegister
	{
		/// <summary>
		/// Registers the definition for all Belrevia configuration serializable types. This method should be called before any person tries to manipulate the <see cref="ConfigurationPersistanceManager"/>.
		/// </summary>
		public static void RegisterDefinitions()
		{
			ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(Telvodex2GlobalProvider.PackageId,
				SerializationVersionConversions.GetPackagesUpgrades());

			//Register the card
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Telvodex2Card.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DeviceConfigurationContainer.PersistanceDefinition);
		}
	}
}
