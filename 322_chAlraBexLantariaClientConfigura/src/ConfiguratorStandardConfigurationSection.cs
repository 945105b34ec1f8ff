using System.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Represents a <see cref="ConfigurationSection" /> for package 'Standard'.
	/// </summary>
	internal sealed class ConfiguratorStandardConfigurationSection : ConfigurationSection
	{
		#region Public Properties

		/// <summary>
		/// Gets the data storage rule providers.
		/// </summary>
		/// <value>
		/// Value.
		/// </value>
		[ConfigurationProperty("DataStorageRuleProviders")]
		public DataStorageRuleProviderConfigurationElementCollection DataStorageRuleProviders
		{
			get
			{
				// The indexer key must match the name in the ConfigurationProperty attribute; a
				// mismatch makes the lookup fail at runtime.
				return (DataStorageRuleProviderConfigurationElementCollection)this ["DataStorageRuleProviders"];
			}
		}

		#endregion

	}
}
