using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
	public interface IOpcServerConfigurationReader
	{
		event EventHandler<IOpcServerConfigurationReader, EventArgs> ConfigurationChanged;

		OpcServerConfiguration GetConfiguration();
	}
}
