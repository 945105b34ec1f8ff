using ch.AlraBex.Lantaria.Common.Configuration;
using EventArgs = System.EventArgs;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	public interface IConfigurationManager
	{
		event EventHandler<IConfigurationManager, EventArgs> LantariaServerConfigurationChanged;

		ModbusServer GetActiveConfiguration();

		LantariaConfiguration GetLantariaActiveConfiguration();
	}
}
