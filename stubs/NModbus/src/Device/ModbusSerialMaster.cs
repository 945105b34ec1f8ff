// Stands in for the NModbus library: a Modbus RTU or ASCII master on an open serial port.
using System.IO.Ports;
using Modbus.IO;

namespace Modbus.Device
{
	public sealed class ModbusSerialMaster : ModbusMaster
	{
		private ModbusSerialMaster(ModbusTransport transport)
			: base(transport)
		{
		}

		public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
		{
			return new ModbusSerialMaster(new ModbusRtuTransport(new SerialPortAdapter(serialPort)));
		}

		public static ModbusSerialMaster CreateAscii(SerialPort serialPort)
		{
			return new ModbusSerialMaster(new ModbusAsciiTransport(new SerialPortAdapter(serialPort)));
		}
	}
}
