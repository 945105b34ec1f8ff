using System.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Represents a <see cref="ConfigurationElement" /> for an package 'Standard' <see cref="IDataStorageRuleProvider" /> plugin.
	/// </summary>
	internal class DataStorageRuleProviderConfigurationElement : ConfigurationElement
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the provider fully qualified assembly name.
		/// </summary>
		/// <value>
		/// Value.
		/// </value>
		[ConfigurationProperty("Assembly", IsKey = true, IsRequired = true)]
		public string Assembly
		{
			get
			{
				// Assembly is marked required, so a section read from a file without this
				// attribute fails to load.
				return (string)this ["Assembly"];
			}

			set
			{
				this ["Assembly"] = value;
			}
		}

		#endregion
	}
}
