using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class ConfigurationLoadedEventArgs : EventArgs
	{
		public LantariaConfiguration Configuration { get; }

		public LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

		public ConfigurationLoadedEventArgs(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
		{
			Configuration = configuration;
			ConfigurationIdentifier = configurationIdentifier;
		}
	}
}
