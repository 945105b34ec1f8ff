using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public interface IHdaConfigurationWriter : IHdConfigurationWriter, IConfigurationWriter
	{
		event EventHandler<ConfigurationWrittenEventArgs> ConfigurationWritten;
	}
}
