using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class ConfigurationWrittenEventArgs : EventArgs
	{
		public LantariaConfiguration Configuration { get; }

		public LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

		public ConfigurationWrittenEventArgs(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
		{
			Configuration = configuration;
			ConfigurationIdentifier = configurationIdentifier;
		}
	}
}
