using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public interface IHdfConfigurationReader : IHdConfigurationReader, IConfigurationReader, IDisposable
	{
		event EventHandler<ConfigurationLoadedEventArgs> ConfigurationLoaded;
	}
}
