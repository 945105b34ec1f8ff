/*
 * Wraps a DmsXmsiPort as a Modbus interface adapter and exposes it inside the assembly. Only
 * derived types can construct it.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
	using CommunicationInterfaceBase;

	public class ModbusInterfaceAdapter : IModbusInterfaceAdapter
	{
		internal DmsXmsiPort Configuration => _configuration;

		protected ModbusInterfaceAdapter(
			DmsXmsiPort configuration)
		{
			_configuration = configuration;
		}

		private readonly DmsXmsiPort _configuration;
	}
}
