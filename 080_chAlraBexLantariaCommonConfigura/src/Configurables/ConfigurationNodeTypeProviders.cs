using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Configurables
{
	public static class ConfigurationNodeTypeProviders
	{
		private static readonly List<ConfigurationNodeTypeProviderBase> _providers = new List<ConfigurationNodeTypeProviderBase>();

		public static void Register(ConfigurationNodeTypeProviderBase provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException(nameof(provider));
			}

			lock (_providers)
			{
				_providers.Add(provider);
			}
		}
	}
}
