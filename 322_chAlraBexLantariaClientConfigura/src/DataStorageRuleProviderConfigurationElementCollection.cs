/*
 * Defines the list of data storage rule provider entries, each keyed by its Assembly string. The
 * configuration system calls CreateNewElement for every entry it reads and GetElementKey to
 * identify that entry within the list.
 */
using System.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Represents a <see cref="ConfigurationElementCollection" /> of <see cref="DataStorageRuleProviderConfigurationElement" /> elements.
	/// </summary>
	[ConfigurationCollection(typeof(DataStorageRuleProviderConfigurationElement))]
	internal class DataStorageRuleProviderConfigurationElementCollection : ConfigurationElementCollection
	{
		#region Protected Methods

		/// <inheritdoc />
		protected override ConfigurationElement CreateNewElement()
		{
			return new DataStorageRuleProviderConfigurationElement();
		}

		/// <inheritdoc />
		protected override object GetElementKey(ConfigurationElement element)
		{
			// Because the key is the Assembly value alone, two entries with the same assembly name
			// share one key.
			return ((DataStorageRuleProviderConfigurationElement)element).Assembly;
		}
		#endregion
	}
}
