// Stands in for the NModbus library: a Modbus TCP master on a connected TCP client.
using System.Net.Sockets;
using Modbus.IO;

namespace Modbus.Device
{
	public sealed class ModbusIpMaster : ModbusMaster
	{
		private ModbusIpMaster(ModbusTransport transport)
			: base(transport)
		{
		}

		public static ModbusIpMaster CreateIp(TcpClient tcpClient)
		{
			return new ModbusIpMaster(new ModbusIpTransport(new TcpClientAdapter(tcpClient)));
		}
	}
}
